/*
 * Colours a cloned point marker by the player held in the matching GameLogic killer slot, then
 * gives it one upward push. The clone's name picks the slot: FirstPoint(Clone) reads firstKiller,
 * SecondPoint(Clone) reads secondKiller, and so on. Player 1–4 maps to yellow, pink, green and
 * blue. Any other value or name leaves the prefab's sprite in place.
 */
using UnityEngine;

public class PointAwarded : MonoBehaviour {
	Transform trn;
	SpriteRenderer sr;
	public Sprite yellow;
	public Sprite pink;
	public Sprite green;
	public Sprite blue;
	
	
	// Use this for initialization
	void Start () {
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		
		if(trn.name == "FirstPoint(Clone)")
		{
			if(GameLogic.firstKiller == 1) sr.sprite = yellow;
			else if(GameLogic.firstKiller == 2) sr.sprite = pink;
			else if(GameLogic.firstKiller == 3) sr.sprite = green;
			else if(GameLogic.firstKiller == 4) sr.sprite = blue;
		}
		else if(trn.name == "SecondPoint(Clone)")
		{
			if(GameLogic.secondKiller == 1) sr.sprite = yellow;
			else if(GameLogic.secondKiller == 2) sr.sprite = pink;
			else if(GameLogic.secondKiller == 3) sr.sprite = green;
			else if(GameLogic.secondKiller == 4) sr.sprite = blue;
		}
		else if(trn.name == "ThirdPoint(Clone)")
		{
			if(GameLogic.thirdKiller == 1) sr.sprite = yellow;
			else if(GameLogic.thirdKiller == 2) sr.sprite = pink;
			else if(GameLogic.thirdKiller == 3) sr.sprite = green;
			else if(GameLogic.thirdKiller == 4) sr.sprite = blue;
		}
		else if(trn.name == "FourthPoint(Clone)")
		{
			if(GameLogic.fourthKiller == 1) sr.sprite = yellow;
			else if(GameLogic.fourthKiller == 2) sr.sprite = pink;
			else if(GameLogic.fourthKiller == 3) sr.sprite = green;
			else if(GameLogic.fourthKiller == 4) sr.sprite = blue;
		}
		
		// A single force of 10 straight up, applied only in Start. The Rigidbody2D carries the
		// motion from there.
		rigidbody2D.AddForce(new Vector2(0,1)*10);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
