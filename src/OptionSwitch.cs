/*
 * Runs a menu toggle that flips one of three GameLogic flags (optionSound, optionMusic or
 * optionAI), picking the flag from the object's name, shows the on or off sprite to match, and
 * plays a short scale bounce after each flip. Start caches the components, moves the object 10
 * units right and records its y. Each physics step then sets y to that recorded value minus twice
 * GameLogic.buttonPos. SwitchMe flips the flag, refreshes the sprite through CheckStatus and
 * raises switchBounce, which FixedUpdate turns into a three-stage animation.
 */
using UnityEngine;

public class OptionSwitch : MonoBehaviour {
	public Sprite sprSwitchOn;
	public Sprite sprSwitchOff;
	Transform trn;
	SpriteRenderer spr;
	float originY;
	/// <summary>
	/// Current uniform x/y scale during the bounce; 1 is rest size.
	/// </summary>
	float switchBounceScale = 1;
	float switchBounce1 = 1.1f;
	float switchBounce2 = 0.95f;
	float switchBounce3 = 1.05f;
	float switchBounceSpeed = 0.05f;
	/// <summary>
	/// switchBounce is a one-shot request set by SwitchMe. switchBounceState is 0 when idle, 1
	/// while growing to switchBounce1, 2 while shrinking to switchBounce2 and 3 while growing to
	/// switchBounce3.
	/// </summary>
	bool switchBounce;
	int switchBounceState;
	
	public virtual void  Start (){
		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		trn.localPosition = new Vector3(trn.localPosition.x + 10, trn.localPosition.y, trn.localPosition.z);
		originY = trn.localPosition.y;
		// Example: with buttonPos 1 and originY 0.5 the switch sits at y = -1.5.
		trn.localPosition = new Vector3(trn.localPosition.x, -GameLogic.buttonPos*2+originY, trn.localPosition.z);
		CheckStatus();
	}
	
	public virtual void  CheckStatus (){
		// Any name other than the three listed always gets the off sprite.
		if(((trn.name == "Button Sound TK2D") && (GameLogic.optionSound)) || ((trn.name == "Button Music TK2D") && GameLogic.optionMusic) || ((trn.name == "Button AI TK2D") && GameLogic.optionAI)) spr.sprite = sprSwitchOn;
		else spr.sprite = sprSwitchOff;
	}
	
	public virtual void  FixedUpdate (){		
		trn.localPosition = new Vector3(trn.localPosition.x, -GameLogic.buttonPos*2+originY, trn.localPosition.z);
		
		if(switchBounce)
		{
			switchBounceState = 1;
			switchBounce = false;
		}
		
		// The scale rises in 0.05 steps until it is no longer below 1.1, and only then does the
		// state advance.
		if(switchBounceState == 1)
		{
			if(switchBounceScale < switchBounce1) switchBounceScale += switchBounceSpeed;
			else switchBounceState++;
			
			trn.localScale = new Vector3(switchBounceScale, trn.localScale.y, trn.localScale.z);
			trn.localScale = new Vector3(trn.localScale.x, switchBounceScale, trn.localScale.z);
		}
		else if(switchBounceState == 2)
		{
			if(switchBounceScale > switchBounce2) switchBounceScale -= switchBounceSpeed;
			else switchBounceState++;
			
			trn.localScale = new Vector3(switchBounceScale, trn.localScale.y, trn.localScale.z);
			trn.localScale = new Vector3(trn.localScale.x, switchBounceScale, trn.localScale.z);
		}
		else if(switchBounceState == 3)
		{
			if(switchBounceScale < switchBounce3)
			{
				switchBounceScale += switchBounceSpeed;
				
				trn.localScale = new Vector3(switchBounceScale, trn.localScale.y, trn.localScale.z);
				trn.localScale = new Vector3(trn.localScale.x, switchBounceScale, trn.localScale.z);
			}
			else
			{
				// The last stage snaps the scale back to exactly 1, which drops any float drift
				// left from the 0.05 steps.
				switchBounceState = 0;
				trn.localScale = new Vector3(1, trn.localScale.y, trn.localScale.z);
				trn.localScale = new Vector3(trn.localScale.x, 1, trn.localScale.z);
			}
		}
	}

	public virtual void SwitchMe()
	{
		if(trn.name == "Button Sound TK2D") GameLogic.optionSound = !GameLogic.optionSound;
		if(trn.name == "Button Music TK2D") GameLogic.optionMusic = !GameLogic.optionMusic;
		if(trn.name == "Button AI TK2D") GameLogic.optionAI = !GameLogic.optionAI;
		CheckStatus();
		// The bounce begins on the next FixedUpdate. SwitchMe needs Start to have run first,
		// because it relies on trn and spr.
		switchBounce = true;
	}
}
