/*
 * Positions a back button against a shared vertical offset in GameLogic. On release, it either
 * steps the shared state back or sets the flags that end the current game. Start caches the
 * transform and renderer, records the starting height, shifts the button ten units right and picks
 * which offset to follow. Update reapplies that offset every frame, so the button tracks it as it
 * changes.
 */
using UnityEngine;

[System.Serializable]
public class BackButton : MonoBehaviour{

	public Sprite buttonRegular;
	public Sprite buttonPressed;	
	public AudioClip sfxClick;
	
	private Transform trn;
	private SpriteRenderer sr;
	private float originY;
	private bool altBack;

	//============================================================//

	public void Start(){
		
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		originY = trn.localPosition.y;
		Vector3 pos = trn.localPosition;
		pos.x += 10;
		trn.localPosition = pos;
		// The object name decides which shared offset the button follows, and altBack also changes
		// what a release does.
		if(trn.name=="Button AltBack TK2D"){
			altBack = true;
			pos = trn.localPosition;
			pos.y = GameLogic.altBackPos + originY;
			trn.localPosition = pos;
		}
		else{
			pos = trn.localPosition;
			pos.y = GameLogic.buttonPos + originY;
			trn.localPosition = pos;
		}
		
	}
	
	//============================================================//

	public void Update(){
	
		Vector3 pos = trn.localPosition;
		if(!altBack) pos.y = GameLogic.buttonPos + originY;
		else pos.y = GameLogic.altBackPos + originY;
		trn.localPosition = pos;

	}

	//============================================================//

	public void OnPress(){
		
		sr.sprite = buttonPressed;
		if(GameLogic.optionSound) audio.PlayOneShot(sfxClick, 0.75f);
		
	}
	
	//============================================================//

	public void OnRelease(){
	
		sr.sprite = buttonRegular;
		// Only a regular back button in state 2 returns to state 1. An alt back button, or any
		// other state, takes the else branch and ends the game with no human players left.
		if(GameLogic.currentState==2 && !altBack) GameLogic.currentState = 1;
		else{
			GameLogic.fromGame = true;
			GameLogic.closeCurtains = true;
			GameLogic.overCurtain = true;
			GameLogic.endCurrentGame = true;
			GameLogic.humanPlayers = 0;
		}
		
	}
	
	//============================================================//
	
	public void OnCancel(){
		
		sr.sprite = buttonRegular;
		
	}
				
}
