/*
 * Handles contact with a duck's head. Walls briefly stun the owning duck. Any other qualifying
 * body that touches the head is bounced upward and recorded as the killer in the shared kill
 * order, and the head's parent duck is destroyed. Start derives the player number from the
 * parent's tag, OnTriggerStay2D writes the stun flags and kill slots in GameLogic, and Destun,
 * scheduled by Invoke, clears the stun.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Head : MonoBehaviour
{
	private Transform trn;
	private object parentName;
	private object parentTag;
	/// <summary>
	/// Player number 1–4 from the parent tag; it stays 0 for any other tag, so the stun branches
	/// set nothing.
	/// </summary>
	private int pNo;
	/// <summary>
	/// True from scheduling Destun until it runs, so a head resting on a block schedules one Destun
	/// and plays one hit sound per 0.25 s.
	/// </summary>
	private bool destunning;
	public  AudioClip wallHit;
	public virtual void Start ()
	{
		trn = transform;
		parentName = trn.parent.name;
		parentTag = trn.parent.tag;
		if (RuntimeServices.EqualityOperator(parentTag, "YellowDuck")) pNo= 1 ; else if (RuntimeServices.EqualityOperator(parentTag, "PurpleDuck")) pNo= 2 ; else if (RuntimeServices.EqualityOperator(parentTag, "GreenDuck")) pNo= 3 ; else if (RuntimeServices.EqualityOperator(parentTag, "BlueDuck")) pNo= 4 ;
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void Destun ()
	{
		if (pNo == 1) GameLogic.playerOneStunned= false ; else if (pNo == 2) GameLogic.playerTwoStunned= false ; else if (pNo == 3) GameLogic.playerThreeStunned= false ; else if (pNo == 4) GameLogic.playerFourStunned= false ;
		destunning= false;
	}
	
	public virtual void OnTriggerStay2D (Collider2D other)
	{
		string objectName = other.transform.name;
		string objectTag = other.transform.tag;
		if (objectName == "Block" || objectName == "Ice Block") {
			if (pNo == 1) GameLogic.playerOneStunned= true ; else if (pNo == 2) GameLogic.playerTwoStunned= true ; else if (pNo == 3) GameLogic.playerThreeStunned= true ; else if (pNo == 4) GameLogic.playerFourStunned= true ;
			if (GameLogic.currentState == 5 && !destunning && GameLogic.optionSound) audio.PlayOneShot(wallHit, 0.80f);
			if (!destunning) {
				Invoke ("Destun", 0.25f);
				destunning= true;
			}
		} else if (!RuntimeServices.EqualityOperator(objectName, parentName) && objectName != "stone_duck" && objectTag != "UI" && objectName != "Up Trampoline" && objectName != "Down Trampoline" && objectName != "Left Trampoline" && objectName != "Right Trampoline") {
			// Anything other than this duck, stone ducks, UI and trampolines counts as a stomp.
			// Vertical speed is zeroed so the 200-unit upward push gives the same bounce whatever
			// the stomper's fall speed.
			Vector2 velocity= other.rigidbody2D.velocity;
			velocity.y = 0;
			other.rigidbody2D.velocity = velocity;
			other.rigidbody2D.AddForce(Vector2.up*200);
			// The first empty slot (0) that does not already hold this duck takes it. For example,
			// with firstKilled 2 and secondKilled 0, duck 3 goes to secondKilled and the stomper's
			// tag picks secondKiller.
			if (GameLogic.firstKilled == 0) {
				GameLogic.firstKilled= pNo;
				if (objectTag == "YellowDuck") GameLogic.firstKiller= 1 ; else if (objectTag == "PurpleDuck") GameLogic.firstKiller= 2 ; else if (objectTag == "GreenDuck") GameLogic.firstKiller= 3 ; else if (objectTag == "BlueDuck") GameLogic.firstKiller= 4 ;
			} else if (GameLogic.secondKilled == 0 && GameLogic.firstKilled != pNo) {
				GameLogic.secondKilled= pNo;
				if (objectTag == "YellowDuck") GameLogic.secondKiller= 1 ; else if (objectTag == "PurpleDuck") GameLogic.secondKiller= 2 ; else if (objectTag == "GreenDuck") GameLogic.secondKiller= 3 ; else if (objectTag == "BlueDuck") GameLogic.secondKiller= 4 ;
			} else if (GameLogic.thirdKilled == 0 && GameLogic.firstKilled != pNo && GameLogic.secondKilled != pNo) {
				GameLogic.thirdKilled= pNo;
				if (objectTag == "YellowDuck") GameLogic.thirdKiller= 1 ; else if (objectTag == "PurpleDuck") GameLogic.thirdKiller= 2 ; else if (objectTag == "GreenDuck") GameLogic.thirdKiller= 3 ; else if (objectTag == "BlueDuck") GameLogic.thirdKiller= 4 ;
			} else if (GameLogic.fourthKilled == 0 && GameLogic.firstKilled != pNo && GameLogic.secondKilled != pNo && GameLogic.thirdKilled != pNo) {
				GameLogic.fourthKilled= pNo;
				if (objectTag == "YellowDuck") GameLogic.fourthKiller= 1 ; else if (objectTag == "PurpleDuck") GameLogic.fourthKiller= 2 ; else if (objectTag == "GreenDuck") GameLogic.fourthKiller= 3 ; else if (objectTag == "BlueDuck") GameLogic.fourthKiller= 4 ;
			}
			// The slot checks above stop a repeat contact before destruction from filling a second
			// slot.
			UnityEngine.Object.Destroy(transform.parent.gameObject);
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
