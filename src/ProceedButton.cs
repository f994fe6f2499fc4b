/*
 * Drives the Proceed and Rematch buttons on the results screen, choosing each one's behaviour from
 * its object name. Both start hidden, with Rematch placed at x 10. When GameLogic.suggestRematch
 * is set, the two swap places. A button that becomes active grows from half size, overshoots, then
 * settles at about 1. In the web version, input comes from the Jump and Jump2 buttons and the
 * keyboard sprite is shown; otherwise OnPress and OnRelease handle clicks. Proceed sets
 * resultsProceed, and Rematch sets rematch unless GameLogic.ending is set.
 */
using UnityEngine;

public class ProceedButton : MonoBehaviour {
	Transform trn;
	SpriteRenderer spr;
	public Sprite buttonRegular;
	public Sprite buttonPressed;
	public Sprite buttonKeyboard;
	public AudioClip sfxClick;
	
	/// <summary>
	/// Trace: myScale goes 0.5, 0.6 … up to about 1.1 in 0.1 steps, then falls by 0.05 per frame
	/// until it is no longer above 1.
	/// </summary>
	bool bounceUp = true;
	float bounceMax = 1.1f;
	float bounceMin = 0.5f;
	float bounceSpeed = 0.05f;
	float myScale = 0.5f;
	
	// Use this for initialization
	void Start () {
		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		spr.enabled = false;
		if(trn.name == "Button Rematch TK2D") trn.localPosition = new Vector3(10, trn.localPosition.y, trn.localPosition.z);
		
		if(GameLogic.webVersion) spr.sprite = buttonKeyboard;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameLogic.suggestRematch && trn.name == "Button Proceed TK2D") trn.localPosition = new Vector3(10, trn.localPosition.y, trn.localPosition.z);
		else if(GameLogic.suggestRematch && trn.name == "Button Rematch TK2D") trn.localPosition = new Vector3(0, trn.localPosition.y, trn.localPosition.z);
		
		if((GameLogic.resultsReadyToProceed && trn.name == "Button Proceed TK2D") || (GameLogic.suggestRematch && trn.name == "Button Rematch TK2D"))
		{
			// The scale is applied before myScale changes, so what is shown lags one frame behind.
			trn.localScale = new Vector3(myScale, trn.localScale.y, trn.localScale.z);
			trn.localScale = new Vector3(trn.localScale.x, myScale, trn.localScale.z);
			spr.enabled = true;
			
			if(bounceUp)
			{
				if(myScale < bounceMax) myScale += bounceSpeed*2;
				else bounceUp = false;
			}
			else 
			{
				if(myScale > 1) myScale -= bounceSpeed;
			}
		}
		else if(GameLogic.currentState == 5 && !GameLogic.tutorialShown) spr.enabled = true;
		
		// && binds tighter than ||, so both halves need webVersion. The following if has no
		// braces, so the else below pairs with it, and the Rematch branch runs only when the key
		// condition held.
		if(GameLogic.webVersion && Input.GetButtonUp("Jump") || (GameLogic.webVersion && Input.GetButtonUp("Jump2")))
		if(trn.name == "Button Proceed TK2D")
		{
			if(GameLogic.resultsReadyToProceed || (GameLogic.currentState == 5 && !GameLogic.tutorialShown)) 
			{
				if(GameLogic.optionSound) audio.PlayOneShot(sfxClick, 0.75f);
				GameLogic.resultsProceed = true;
			}
		}
		else if(trn.name == "Button Rematch TK2D" && GameLogic.suggestRematch) 
		{
			if(GameLogic.optionSound) audio.PlayOneShot(sfxClick, 0.75f);
			if(!GameLogic.ending) GameLogic.rematch = true;
		}
	}
	
	/// <summary>
	/// The same brace-less layout: the whole body runs only outside the web version.
	/// </summary>
	void OnPress () {
		if(!GameLogic.webVersion)
		if(trn.name == "Button Proceed TK2D")
		{
			if(GameLogic.resultsReadyToProceed || (GameLogic.currentState == 5 && !GameLogic.tutorialShown)) 
			{
				spr.sprite = buttonPressed;
				if(GameLogic.optionSound) audio.PlayOneShot(sfxClick, 0.75f);
			}
		}
		else if(trn.name == "Button Rematch TK2D" && GameLogic.suggestRematch) 
		{
			spr.sprite = buttonPressed;
			if(GameLogic.optionSound) audio.PlayOneShot(sfxClick, 0.75f);
		}
	}
	
	void OnRelease()
	{
		if(!GameLogic.webVersion)
		if(trn.name == "Button Proceed TK2D")
		{
			if(GameLogic.resultsReadyToProceed || (GameLogic.currentState == 5 && !GameLogic.tutorialShown)) 
			{
				spr.sprite = buttonRegular;
				
				GameLogic.resultsProceed = true;
			}
		}
		else if(trn.name == "Button Rematch TK2D") 
		{
			spr.sprite = buttonRegular;
			if(!GameLogic.ending) GameLogic.rematch = true;
		}
	}
	
	void OnCancel()
	{
		if(!GameLogic.webVersion) spr.sprite = buttonRegular;
	}
}
