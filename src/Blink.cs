/*
 * Blinks a sprite only while GameLogic.currentState is 1. Each Display shows it for 1.5 seconds,
 * and once Hide runs, Update schedules the next Display one second later. Start hides the sprite,
 * moves it ten units right and schedules the first appearance after 2.5 seconds.
 */
using UnityEngine;

[System.Serializable]
public class Blink : MonoBehaviour{

	private SpriteRenderer sr;
	private bool blinking;
	private bool blink;
	
	//============================================================//
	
	public Blink(){
	
		blinking = true;
		// blink starts true so that Update schedules nothing until the Display queued by Start has
		// run and Hide has cleared it.
		blink = true;
		
	}
	
	//============================================================//

	public void Start(){
		
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		sr.renderer.enabled = false;
		Vector3 pos = transform.localPosition;
		pos.x += 10;
		transform.localPosition = pos;
		
		Invoke("Display", 2.5f);
		
	}
	
	//============================================================//

	public void Update(){

		if(GameLogic.currentState!=1){
			blinking = false;
			sr.renderer.enabled = false;
			// Clearing blink lets Update start a fresh cycle as soon as state 1 returns.
			blink = false;
		}
		else blinking = true;
		
		if(blinking && !blink){
			Invoke("Display", 1.0f);
			blink = true;
		}
	}
	
	//============================================================//

	public void Display(){		

		if(blinking){
			
			Invoke("Hide", 1.5f);
			sr.renderer.enabled = true;
			
		}
		
	}
	
	//============================================================//

	public void Hide(){
		
		sr.renderer.enabled = false;
		blink = false;
		
	}
			
}
