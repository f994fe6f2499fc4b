/*
 * Counts GameLogic.timeLeft down by one each second, starting the first time state 5 is reached
 * while hold is off.
 */
using UnityEngine;

[System.Serializable]
public class Clock : MonoBehaviour{

	private bool timeRunning;

	//============================================================//

	public void Start(){
					
	}
	
	//============================================================//

	public void Update(){

		if(!GameLogic.hold && GameLogic.currentState==5 && !timeRunning){
			Invoke("Tick", 1f);
			// timeRunning is never cleared, so the tick chain starts only once. Once resetting is
			// true, Tick schedules no further call and the chain stops.
			timeRunning = true;
		}
				
	}
	
	//============================================================//

	public void Tick(){

		if(!GameLogic.resetting){
			GameLogic.timeLeft -= 1;
			Invoke("Tick", 1f);
		}
		
	}
			
}
