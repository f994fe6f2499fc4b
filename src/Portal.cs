/*
 * Bobs a portal around its starting y while GameLogic.freeze is off. "Portal White" moves opposite
 * to every other portal.
 */
using UnityEngine;

public class Portal : MonoBehaviour {
	Transform trn;
	float myOrigin;
	float myDisplacement;	

	// Use this for initialization
	void Start () {
		trn = transform;
		myOrigin = trn.localPosition.y;
		myDisplacement = 0.1f;
		if(trn.name == "Portal White") trn.localPosition = new Vector3(trn.localPosition.x, myOrigin - myDisplacement, trn.localPosition.z);
		else trn.localPosition = new Vector3(trn.localPosition.x, myOrigin + myDisplacement, trn.localPosition.z);
	}
	
	void FixedUpdate () {
		if(!GameLogic.freeze)
		{
			// The displacement falls by 0.01 per physics step from 0.1 until it is no longer above
			// -0.03, then jumps back to 0.1. This gives a sawtooth cycle of about 14 steps.
			if(myDisplacement > -0.03f) myDisplacement -= 0.01f;
			else myDisplacement = 0.1f;
			
			if(trn.name == "Portal White") trn.localPosition = new Vector3(trn.localPosition.x, myOrigin - myDisplacement, trn.localPosition.z);
			else trn.localPosition = new Vector3(trn.localPosition.x, myOrigin + myDisplacement, trn.localPosition.z);
		}
	}
}
