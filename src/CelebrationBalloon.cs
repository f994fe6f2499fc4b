/*
 * Colours a balloon by the winner number, where 1 to 4 pick a sprite and any other value keeps the
 * default. Start places it at a random x from -1.5 to 1.5. Each physics step then floats it up by
 * 0.03, wrapping from 2.5 back to -2.5.
 */
using UnityEngine;

[System.Serializable]
public class CelebrationBalloon : MonoBehaviour{

	public Sprite yellow;
	public Sprite pink;
	public Sprite green;
	public Sprite blue;
	
	private Transform trn;
	private SpriteRenderer spr;
	private float wobble;

	//============================================================//

	public void Start(){

		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		if(GameLogic.winner==1) spr.sprite = yellow;
		else if(GameLogic.winner==2) spr.sprite = pink;
		else if(GameLogic.winner==3) spr.sprite = green;
		else if(GameLogic.winner==4) spr.sprite = blue;
		Vector3 pos = trn.localPosition;
		pos.x = Random.Range(0f, 3f) - 1.5f;
		trn.localPosition = pos;
		
	}

	//============================================================//

	public void FixedUpdate(){
	
		Vector3 pos = trn.localPosition;
		if(pos.y < 2.5f) pos.y += 0.03f;
		else pos.y = -2.5f; 
		trn.localPosition = pos;
		// wobble acts as a sideways speed pulled toward the centre by 0.01 per step. A balloon
		// right of zero is slowed and sent back left, so x swings back and forth around zero.
		if(trn.localPosition.x > 0) wobble = wobble - 0.01f;
		else if(trn.localPosition.x < 0) wobble = wobble + 0.01f;
		pos = trn.localPosition;
		pos.x = pos.x + wobble;
		trn.localPosition = pos;
		
	}
	
}
