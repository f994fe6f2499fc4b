/*
 * While GameLogic.modWobbly is set, rocks the object about z between roughly ±1.5 degrees. The
 * step is wobbleSpeed × (2 − |angle|), which is 0.04 at 0 and 0.01 at 1.5, so it moves slower near
 * the ends. Direction flips once the angle passes ±wobbleAngleMax. While frozen, the angle keeps
 * changing but is not applied.
 */
using System;
using UnityEngine;

[Serializable]
public class WobbleLevel : MonoBehaviour {
	private Transform trn;

	private float wobbleAngle;
	private float wobbleAngleMax = 1.5F;
	private float wobbleSpeed = 0.02F;

	private bool wobbleRight = true;

	public virtual void Start()
	{
		trn = transform;
	}

	public virtual void FixedUpdate()
	{
		if (GameLogic.modWobbly) {
			if (wobbleRight) wobbleAngle += wobbleSpeed * (2 - Mathf.Abs(wobbleAngle));
			else wobbleAngle -= wobbleSpeed * (2 - Mathf.Abs(wobbleAngle));
			if (wobbleAngle > wobbleAngleMax) wobbleRight = false;
			else if (wobbleAngle < -wobbleAngleMax) wobbleRight = true;
			if (!GameLogic.freeze) trn.rotation = Quaternion.Euler(new Vector3(0, 0, wobbleAngle));
		}
	}

	public virtual void Main()
	{
	}

}
