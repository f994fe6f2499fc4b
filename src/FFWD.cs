/*
 * Blinks this sprite while GameLogic.timeTripled is set in state 5, outside the first round and
 * curtain closing. It is visible for 20 of every 41 frames, and the counter keeps its phase
 * between blinks. Start hides it and raises it 5 units.
 */
using System;
using UnityEngine;
 
[System.Serializable]
public class FFWD : MonoBehaviour
{
	 Transform trn;
	 SpriteRenderer spr;
	 int blinkCounter;
	 int blinkSwitch = 20;
	 int blinkMax = 40;

	//Start
	public virtual void Start()
	{
		trn = transform;
		spr = GetComponent<SpriteRenderer>();
		spr.enabled = false;
		Vector3 pos = trn.localPosition;
		pos.y = trn.localPosition.y + 5;
		trn.localPosition = pos;
	}

	//Update
	public virtual void Update()
	{
		if (GameLogic.timeTripled && GameLogic.currentState == 5 && !GameLogic.closeCurtains && !GameLogic.firstRound)
		{
			if (blinkCounter < blinkSwitch) spr.enabled = true;
			else spr.enabled = false;
			blinkCounter++;
			if (blinkCounter > blinkMax) blinkCounter = 0;
		}
		else spr.enabled = false;
	}

}
