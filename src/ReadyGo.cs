/*
 * Shows the Go sprite and plays its sound once when GameLogic.currentState reaches 5, then hides
 * it once timeLeft drops below 30. Start hides it and shifts it 10 units right.
 */
using UnityEngine;

public class ReadyGo : MonoBehaviour {
	Transform trn;
	SpriteRenderer spr;
	public Sprite spriteGo;
	public AudioClip audioGo;
	bool goDone;
	bool jobDone;
	
	
	// Use this for initialization
	void Start () {
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		trn = transform;
		spr.renderer.enabled = false;
		trn.localPosition = new Vector3(trn.localPosition.x + 10, trn.localPosition.y, trn.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		// While hold is set in state 5, the whole Update waits. goDone and jobDone make each later
		// step happen only once.
		if(GameLogic.hold) if(GameLogic.currentState == 5) return;
		
		if(GameLogic.currentState == 5 && !goDone)
		{
			spr.renderer.enabled = true;
			spr.sprite = spriteGo;
			if(GameLogic.optionSound) audio.PlayOneShot(audioGo, 1);
			goDone = true;
		}
		else if(GameLogic.timeLeft < 30 && !jobDone && GameLogic.currentState == 5) 
		{			
			spr.renderer.enabled = false;
			jobDone = true;
		}
	}
}
