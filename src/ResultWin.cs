/*
 * Shows this object's sprite once the player it belongs to has a value above zero in slot 9 of
 * their kill array, and keeps it hidden until then. The player comes from the parent object's
 * name, Result1 to Result4. Start and Update run the same check. On success they schedule
 * EnableSprite after revealDelay seconds, and myCompletion then stops the check. If the parent has
 * any other name, myPlayer stays 0, no branch matches, and the renderer is never touched.
 */
using System;
using UnityEngine;

[Serializable]
public class ResultWin : MonoBehaviour {
	private Transform trn;
	private SpriteRenderer sr;

	private int myPlayer;

	public AudioClip sfxPoint;

	private float revealDelay = 0.75f; // delay before the sprite pops up

	/// <summary>
	/// Latched true on the first success so the delayed reveal is scheduled only once and Update
	/// stops checking.
	/// </summary>
	private bool myCompletion;

	public virtual void Start()
	{
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));

		// A name outside these four leaves myPlayer at 0, so neither Start nor Update does
		// anything.
		if (trn.parent.name == "Result1") myPlayer = 1;
		else if(trn.parent.name == "Result2") myPlayer = 2;
		else if(trn.parent.name == "Result3") myPlayer = 3;
		else if(trn.parent.name == "Result4") myPlayer = 4;

		if (myPlayer == 1) { // P1 //
			if (GameLogic.playerOneKills[9] > 0) { // completion case //
				Invoke("EnableSprite", revealDelay);
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
		else if (myPlayer == 2) { // P2 //
			if (GameLogic.playerTwoKills[9] > 0) { // completion case //
				Invoke("EnableSprite", revealDelay);
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
		else if (myPlayer == 3) { // P3 //
			if (GameLogic.playerThreeKills[9] > 0) { // completion case //
				Invoke("EnableSprite", revealDelay);
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
		else if (myPlayer == 4) { // P4 //
			if (GameLogic.playerFourKills[9] > 0) { // completion case //
				Invoke("EnableSprite", revealDelay);
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
	}
	
	public virtual void Update()
	{
		// Until the slot is filled, each frame forces the renderer off again. Once it is filled,
		// the sprite appears revealDelay seconds later.
		if (!myCompletion) { // catch if a kill of n condition is met while this sprite is on screen
			if (myPlayer == 1) { // P1 //
				if (GameLogic.playerOneKills[9] > 0) { // completion case //
					Invoke("EnableSprite", revealDelay);
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
			else if (myPlayer == 2) { // P2 //
				if (GameLogic.playerTwoKills[9] > 0) { // completion case //
					Invoke("EnableSprite", revealDelay);
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
			else if (myPlayer == 3) { // P3 //
				if (GameLogic.playerThreeKills[9] > 0) { // completion case //
					Invoke("EnableSprite", revealDelay);
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
			else if (myPlayer == 4) { // P4 //
				if (GameLogic.playerFourKills[9] > 0) { // completion case //
					Invoke("EnableSprite", revealDelay);
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// Reached only through Invoke by its string name, so renaming it means changing every
	/// "EnableSprite" string above.
	/// </summary>
	public virtual void EnableSprite()
	{
		sr.renderer.enabled = true;
		if (GameLogic.optionSound) GetComponent<AudioSource>().PlayOneShot(sfxPoint, 0.5F);
	}

	public virtual void Main()
	{
	}

}
