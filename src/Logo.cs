/*
 * Shows the title logo, whose height follows GameLogic.logoPos every frame. In state 0 it first
 * shows the developer logo, unclickable, for 1.5 s. SwitchLogo then blanks it for 0.5 s, shows the
 * regular logo, enables clicks and sets playTitleTune.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Logo : MonoBehaviour
{
	private Transform trn;
	private SpriteRenderer sr;
	public  Sprite logoDev;
	public  Sprite logoRegular;
	public  Sprite logoPressed;
	public  AudioClip sfxLogo;
	private bool clickable;
	public Logo ()
	{
		clickable= true;
	}
	
	public virtual IEnumerator Start ()
	{
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		Vector3 position= trn.localPosition;
		position.x += 10;
		trn.localPosition = position;
		if (GameLogic.currentState == 0) {
			sr.sprite = logoDev;
			clickable= false;
			yield return new UnityEngine.WaitForSeconds(1.5f);
			StartCoroutine_Auto(SwitchLogo());
		}
	}
	
	public virtual void Update ()
	{
		Vector3 position= trn.localPosition;
		position.y = GameLogic.logoPos;
		trn.localPosition = position;
	}
	
	public virtual void OnPress ()
	{
		if (clickable) {
			sr.sprite = logoPressed;
			if (GameLogic.optionSound) audio.PlayOneShot(sfxLogo, 0.40f);
		}
	}
	
	public virtual void OnRelease ()
	{
		if (clickable) {
			sr.sprite = logoRegular;
			// A release in state 1 advances the game to state 2; in any other state it only
			// restores the sprite.
			if (GameLogic.currentState == 1) GameLogic.currentState= 2 ;
		}
	}
	
	public virtual void OnCancel ()
	{
		// Restores the regular sprite even while clicks are disabled.
		sr.sprite = logoRegular;
	}
	
	public virtual IEnumerator SwitchLogo ()
	{
		sr.renderer.enabled = false;
		yield return new UnityEngine.WaitForSeconds(0.5f);
		sr.renderer.enabled = true;
		sr.sprite = logoRegular;
		clickable= true;
		GameLogic.playTitleTune= true;
	}
	
	public virtual void Main ()
	{
	}
	
}
