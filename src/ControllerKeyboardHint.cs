/*
 * In the web version, shows each human player's keyboard hint during state 5 and hides it when
 * controls are hidden or that player is AI. Outside the web version it is hidden at start and
 * never changed.
 */
using UnityEngine;

[System.Serializable]
public class ControllerKeyboardHint : MonoBehaviour{
	
	private SpriteRenderer spr;
	private Transform trn;

	//============================================================//
	
	public void Start(){
		
		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		if(!GameLogic.webVersion || GameLogic.currentState!=5) spr.enabled = false;

	}
	
	//============================================================//
	
	public void Update(){
		
		if(GameLogic.webVersion){
			if(GameLogic.hideControls) spr.enabled = false;
			if((trn.name=="keyb_left" || trn.name=="keyb_right") && GameLogic.playerOneAI || 
			   (trn.name=="keyb_q" || trn.name=="keyb_w") && GameLogic.playerTwoAI || 
			   (trn.name=="keyb_c" || trn.name=="keyb_v") && GameLogic.playerThreeAI || 
			   (trn.name=="keyb_n" || trn.name=="keyb_m") && GameLogic.playerFourAI) spr.enabled = false;
			else if(!GameLogic.hideControls && GameLogic.currentState==5) spr.enabled = true;
			// Checked last, so during the first round, before the curtains close, the hint shows
			// even for AI players or with hideControls set.
			if(GameLogic.firstRound && !GameLogic.closeCurtains) spr.enabled = true;
		}
	}
	
}
