/*
 * Drifts the camera toward a point derived from the four players' positions. It also plays a short
 * vertical shake whenever other code sets the static smash flag. In state 5 it publishes the
 * camera position through cameraPos.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveCam : MonoBehaviour
{
	private Transform trn;
	private float targetX;
	private float targetY;
	[NonSerialized]
	public  static bool smash;
	[NonSerialized]
	public  static Vector2 cameraPos;
	private float smashForce;
	private float smashForceCounter;
	private float smashSpeed;
	private int smashPhase;
	private float camSpeed;
	public MoveCam ()
	{
		smashForce = 0.05f;
		smashSpeed = 0.015f;
		camSpeed = 0.0006f;
	}
	
	public virtual void Start ()
	{
		trn = transform;
		cameraPos = new Vector2(0, 0);
	}
	
	public virtual void Update ()
	{
		// The target is the four-player sum divided by 30, not their mean. For example, x
		// positions 3, 3, 3, 3 give target 0.4.
		targetX = (GameLogic.playerPositionX[0] + GameLogic.playerPositionX[1] + GameLogic.playerPositionX[2] + GameLogic.playerPositionX[3])/30;
		targetY = (GameLogic.playerPositionY[0] + GameLogic.playerPositionY[1] + GameLogic.playerPositionY[2] + GameLogic.playerPositionY[3])/30;
		if (!GameLogic.freeze && GameLogic.tutorialShown) {
			// Moves a fixed 0.0006 per frame on each axis, so it can step past the target and
			// alternate around it.
			if (targetX > trn.localPosition.x) {
				Vector3 position= trn.localPosition;
				position.x += camSpeed;
				trn.localPosition = position;
			} else if (targetX < trn.localPosition.x) {
				Vector3 position= trn.localPosition;
				position.x -= camSpeed;
				trn.localPosition = position;
			}
			if (targetY > trn.localPosition.y) {
				Vector3 position= trn.localPosition;
				position.y += camSpeed;
				trn.localPosition = position;
			} else if (targetY < trn.localPosition.y) {
				Vector3 position= trn.localPosition;
				position.y -= camSpeed;
				trn.localPosition = position;
			}
		}
		// Clearing smash here makes each set trigger one shake; setting it again mid-shake
		// restarts at phase 1.
		if (smash) {
			smashPhase= 1;
			smashForceCounter= 0;
			smash= false;
		}
		// With step 0.015, the shake moves down for 4 frames (counter 0.06 ≥ 0.05), up for 3
		// (0.045 ≥ 0.033) and down for 2 (0.03 ≥ 0.017). This leaves the camera about 0.045 lower,
		// and each phase spends one extra frame switching.
		if (smashPhase == 1) {
			if (smashForceCounter < smashForce) {
				smashForceCounter+=smashSpeed;
				Vector3 position= trn.localPosition;
				position.y -= smashSpeed;
				trn.localPosition = position;
			} else {
				smashPhase= 2;
				smashForceCounter= 0;
			}
		} else if (smashPhase == 2) {
			if (smashForceCounter < smashForce*2/3) {
				smashForceCounter+=smashSpeed;
				Vector3 position= trn.localPosition;
				position.y += smashSpeed;
				trn.localPosition = position;
			} else {
				smashPhase= 3;
				smashForceCounter= 0;
			}
		} else if (smashPhase == 3) {
			if (smashForceCounter < smashForce/3) {
				smashForceCounter+=smashSpeed;
				Vector3 position= trn.localPosition;
				position.y -= smashSpeed;
				trn.localPosition = position;
			} else {
				smashPhase= 0;
				smashForceCounter= 0;
			}
		}
		// The camera position is saved in state 5 once the tutorial has been shown.
		if (GameLogic.currentState == 5 && GameLogic.tutorialShown) cameraPos = new Vector2(trn.localPosition.x, trn.localPosition.y);
	}
	
	public virtual void Main ()
	{
	}
	
}
