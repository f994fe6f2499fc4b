/*
 * Drives the curtain sprite from shared flags. openCurtains slides it down by 5 and then clears
 * itself. closeCurtains brings it down from above to its start height and then sets curtainsReady.
 */
using System;
using UnityEngine;

[Serializable]
public class NewCurtain : MonoBehaviour
{
	private Transform trn;
	private SpriteRenderer sr;
	private float originY;
	private float curtainSpeed;
	public NewCurtain ()
	{
		curtainSpeed = 0.3f;
	}
	
	public virtual void Start ()
	{
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		Vector3 position= trn.localPosition;
		position.x += 10;
		trn.localPosition = position;
		originY = trn.localPosition.y;
	}
	
	public virtual void Update ()
	{
		if (GameLogic.overCurtain || (GameLogic.currentState == 5 && !GameLogic.tutorialShown)) sr.renderer.sortingOrder = 9999 ; else sr.renderer.sortingOrder = 300 ;
		if (GameLogic.openCurtains) {
			if (trn.localPosition.y > originY-5) {
				Vector3 position= trn.localPosition;
				position.y -= curtainSpeed;
				trn.localPosition = position;
			} else GameLogic.openCurtains= false ;
		}
		if (GameLogic.closeCurtains) {
			// An opened curtain (below originY−4.99) first jumps to originY+5, then descends 0.3
			// per frame. It stops at the first y at or below originY, about originY−0.1 after 17
			// steps.
			if (trn.localPosition.y < originY-4.99f) {
				Vector3 position= trn.localPosition;
				position.y = originY+5;
				trn.localPosition = position;
			} else if (trn.localPosition.y > originY) {
				Vector3 position= trn.localPosition;
				position.y -= curtainSpeed;
				trn.localPosition = position;
			} else GameLogic.curtainsReady= true ;
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
