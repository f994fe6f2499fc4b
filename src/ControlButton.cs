/*
 * Turns one of eight controls into the shared GameLogic flags p1Left through p4Right, with player
 * and side chosen from the object's name. PressButton sets the flag and marks the button held, and
 * ReleaseButton clears the held mark. Both are public, and Update also calls them for the keyboard
 * button mapped in Start. Every frame the button is not held, Update clears its player's flag
 * unless that player is AI-controlled.
 */
using UnityEngine;

[System.Serializable]
public class ControlButton : MonoBehaviour{

	private bool buttonPressed;
	private bool keyboardPressed;
	
	private Transform trn;
	/// <summary>
	/// Input button name read by Update; it stays null for any object name not listed in Start.
	/// </summary>
	private string myButton;

	//============================================================//
	
	public void Start(){
		
		trn = transform;
		
		if(trn.name=="YellowLeft") myButton = "Left";
		else if(trn.name=="YellowRight") myButton = "Right";
		else if(trn.name=="PinkLeft") myButton = "Q";
		else if(trn.name=="PinkRight") myButton = "W";
		else if(trn.name=="GreenLeft") myButton = "C";
		else if(trn.name=="GreenRight") myButton = "V";
		else if(trn.name=="BlueLeft") myButton = "N";
		else if(trn.name=="BlueRight") myButton = "M";
		
	}
	
	//============================================================//

	public void PressButton(){
		
		if(trn.name=="YellowLeft"){
			// In the first round any press claims the slot: it is accepted even for an AI player
			// and then switches that player to human control.
			if(!GameLogic.playerOneAI || GameLogic.firstRound){
				GameLogic.p1Left = true;
				buttonPressed = true;
				GameLogic.playerOneAI = false;
			}
		}
		
		else if(trn.name=="YellowRight"){
			if(!GameLogic.playerOneAI || GameLogic.firstRound){
				GameLogic.p1Right = true;
				buttonPressed = true;
				GameLogic.playerOneAI = false;
			}
		}
		
		else if(trn.name=="PinkLeft"){
			if(!GameLogic.playerTwoAI || GameLogic.firstRound){
				GameLogic.p2Left = true;
				buttonPressed = true;
				GameLogic.playerTwoAI = false;
			}
		}
		
		else if(trn.name=="PinkRight"){
			if(!GameLogic.playerTwoAI || GameLogic.firstRound){
				GameLogic.p2Right = true;
				buttonPressed = true;
				GameLogic.playerTwoAI = false;
			}
		}
		
		else if(trn.name=="GreenLeft"){
			if(!GameLogic.playerThreeAI || GameLogic.firstRound){
				GameLogic.p3Left = true;
				buttonPressed = true;
				GameLogic.playerThreeAI = false;
			}
		}
		
		else if(trn.name=="GreenRight"){
			if(!GameLogic.playerThreeAI || GameLogic.firstRound){
				GameLogic.p3Right = true;
				buttonPressed = true;
				GameLogic.playerThreeAI = false;
			}
		}
		
		else if(trn.name=="BlueLeft"){
			if(!GameLogic.playerFourAI || GameLogic.firstRound){
				GameLogic.p4Left = true;
				buttonPressed = true;
				GameLogic.playerFourAI = false;
			}
		}
		
		else if(trn.name=="BlueRight"){
			if(!GameLogic.playerFourAI || GameLogic.firstRound){
				GameLogic.p4Right = true;
				buttonPressed = true;
				GameLogic.playerFourAI = false;
			}
		}
			
	}

	//============================================================//

	public void ReleaseButton(){

		// Uses the same per-player guard as PressButton, so held state is cleared only for a human
		// player or during the first round.
		if(trn.name=="YellowLeft" && (!GameLogic.playerOneAI || GameLogic.firstRound) || 
		   trn.name=="YellowRight" && (!GameLogic.playerOneAI || GameLogic.firstRound) || 
		   trn.name=="PinkLeft" && (!GameLogic.playerTwoAI || GameLogic.firstRound) || 
		   trn.name=="PinkRight" && (!GameLogic.playerTwoAI || GameLogic.firstRound) || 
		   trn.name=="GreenLeft" && (!GameLogic.playerThreeAI || GameLogic.firstRound) || 
		   trn.name=="GreenRight" && (!GameLogic.playerThreeAI || GameLogic.firstRound) || 
		   trn.name=="BlueLeft" && (!GameLogic.playerFourAI || GameLogic.firstRound) || 
		   trn.name=="BlueRight" && (!GameLogic.playerFourAI || GameLogic.firstRound)) buttonPressed = false;
	}	

	//============================================================//

	public void Update(){
		
		// Keyboard input presses again every frame the key is down. keyboardPressed makes
		// ReleaseButton run only on the frame the key goes up, not on every idle frame.
		if(Input.GetButton(myButton)){
			PressButton();
			keyboardPressed = true;
		}
		
		else if(keyboardPressed){
			ReleaseButton();
			keyboardPressed = false;
		}
		
		// For example, holding Q on PinkLeft sets p2Left each frame. On the frame Q is let go,
		// ReleaseButton clears buttonPressed and this block clears p2Left in the same Update.
		// Flags of AI players are left untouched here.
		if(!buttonPressed){
		
			if(trn.name=="YellowLeft" && !GameLogic.playerOneAI) GameLogic.p1Left = false;
			
			else if(trn.name=="YellowRight" && !GameLogic.playerOneAI) GameLogic.p1Right = false;
			
			else if(trn.name=="PinkLeft" && !GameLogic.playerTwoAI) GameLogic.p2Left = false;
			
			else if(trn.name=="PinkRight" && !GameLogic.playerTwoAI) GameLogic.p2Right = false;
			
			else if(trn.name=="GreenLeft" && !GameLogic.playerThreeAI) GameLogic.p3Left = false;
			
			else if(trn.name=="GreenRight" && !GameLogic.playerThreeAI) GameLogic.p3Right = false;
			
			else if(trn.name=="BlueLeft" && !GameLogic.playerFourAI) GameLogic.p4Left = false;
			
			else if(trn.name=="BlueRight" && !GameLogic.playerFourAI) GameLogic.p4Right = false;
			
		}
				
	}
			
}
