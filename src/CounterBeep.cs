/*
 * Plays one beep each time counterBeep is raised during hold, then lowers the flag so each raise
 * beeps once.
 */
using UnityEngine;

[System.Serializable]
public class CounterBeep : MonoBehaviour{
	
	public AudioClip beep;

	//============================================================//

	public void Start(){

	}
	
	//============================================================//

	public void Update(){

		if(GameLogic.hold && GameLogic.counterBeep){
			
			// The flag is cleared even with sound off, so a skipped beep is not played later.
			if(GameLogic.optionSound) audio.PlayOneShot(beep, 0.8f);
			GameLogic.counterBeep = false;
			
		}
		
	}
		
}
