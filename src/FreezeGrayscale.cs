/*
 * Switches the sprite to the grayscale material once, on the first frame that freeze is set or the
 * state is not 5; jobDone prevents any switch back.
 */
using System;
using UnityEngine;
 
[System.Serializable]
public class FreezeGrayscale : MonoBehaviour
{
	 SpriteRenderer spr;
	//the grayscale material
	public Material grayscaleMaterial;
	 bool jobDone;

	//Start
	public virtual void Start()
	{
		spr = GetComponent<SpriteRenderer>();
	}

	//Update
	public virtual void Update()
	{
		if (!jobDone && GameLogic.freeze)
		{
			spr.material = grayscaleMaterial;
			jobDone = true;
		}
		if (!jobDone && GameLogic.currentState != 5)
		{
			spr.material = grayscaleMaterial;
			jobDone = true;
		}
	}
}
