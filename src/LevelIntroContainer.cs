/*
 * Slides an intro panel 10 units left into view once per round after the first in state 5, lifting
 * it for extra modifier lines. It destroys the panel once the hold flag clears.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelIntroContainer : MonoBehaviour
{
	private Transform trn;
	private bool moved;
	
	public virtual void Start ()
	{
		trn = transform;
		if (GameLogic.currentState == 5 && !GameLogic.firstRound) MoveToSight();
	}
	
	public virtual void Update ()
	{
		if (GameLogic.currentState == 5 && !GameLogic.firstRound && !moved) MoveToSight();
		if (!GameLogic.hold) UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void MoveToSight ()
	{
		Vector3 position= trn.localPosition;
		position.x -= 10;
		trn.localPosition = position;
		// Count 2 lifts by 0.11 and count 3 by 0.22; other counts leave y unchanged.
		if (GameLogic.thisLevelModifierCount == 2) {
			Vector3 shifted= trn.localPosition;
			shifted.y += 0.11f;
			trn.localPosition = shifted;
		} else if (GameLogic.thisLevelModifierCount == 3) {
			Vector3 shifted= trn.localPosition;
			shifted.y += 0.22f;
			trn.localPosition = shifted;
		}
		moved= true;
	}
	
	public virtual void Main ()
	{
	}
	
}
