/*
 * Shows a sprite, hidden and moved ten units right at start, only while timeLeft is above 10 and
 * below 12 and no reset is under way.
 */
using UnityEngine;

[System.Serializable]
public class CommentText : MonoBehaviour{

	private SpriteRenderer sr;
	
	public AudioClip enough;
	private bool clipPlayed;
	
	//============================================================//
	
	public void Start(){
		
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		sr.renderer.enabled = false;
		Vector3 pos = transform.localPosition;
		pos.x += 10;
		transform.localPosition = pos;
		
	}
	
	//============================================================//

	public void Update(){
		
		if(GameLogic.timeLeft<12 && GameLogic.timeLeft>10 && !GameLogic.resetting){
			
			// clipPlayed is never cleared, so the clip plays at most once per instance even if
			// that window comes round again. With sound off it is still marked as played.
			if(!clipPlayed){
				if(GameLogic.optionSound) audio.PlayOneShot(enough, 1.00f);
				clipPlayed = true;
			}
			
			sr.renderer.enabled = true;
			
		}
		
		else sr.renderer.enabled = false;
		
	}
	
}
