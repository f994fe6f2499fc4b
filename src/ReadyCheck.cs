/*
 * A marker under a duck that shows a check sprite once that duck's player is ready during the
 * first round. Start removes it in states 1 and 2, or when it isn't the first round. Update
 * removes it once hold ends outside the first round, or if it has no check outside the first
 * round.
 */
using UnityEngine;

public class ReadyCheck : MonoBehaviour {
	Transform trn;
	SpriteRenderer spr;
	public Sprite sprCheck;

	// Use this for initialization
	void Start () {
		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		
		if(GameLogic.currentState == 1 || GameLogic.currentState == 2 || !GameLogic.firstRound) Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameLogic.hold && !GameLogic.firstRound) Destroy(gameObject);
		
		// Matches the parent's horizontal flip, so a parent at -1 times a child at -1 leaves the
		// marker facing forward.
		if(trn.parent.localScale.x == -1) trn.localScale = new Vector3(-1, trn.localScale.y, trn.localScale.z);
		else trn.localScale = new Vector3(1, trn.localScale.y, trn.localScale.z);
		
		if(trn.parent.name == "YellowDuck") if(GameLogic.playerOneReady) spr.sprite = sprCheck;
		if(trn.parent.name == "PurpleDuck") if(GameLogic.playerTwoReady) spr.sprite = sprCheck;
		if(trn.parent.name == "GreenDuck") if(GameLogic.playerThreeReady) spr.sprite = sprCheck;
		if(trn.parent.name == "BlueDuck") if(GameLogic.playerFourReady) spr.sprite = sprCheck;
		
		if(!GameLogic.firstRound && spr.sprite != sprCheck) Destroy(gameObject);
	}
}
