/*
 * Eases the sprite's alpha by 0.05 per physics step: toward 1 while GameLogic.fade is on, toward 0
 * otherwise. It starts opaque if fade is already on.
 */
using System;
using UnityEngine;
 
[System.Serializable]
public class Fade : MonoBehaviour
{
	 SpriteRenderer spr;
	 float myOpacity;
	
	//Start
	public virtual void Start()
	{
		spr = GetComponent<SpriteRenderer>();
		if (GameLogic.fade) myOpacity = 1f;
	}

	//Update
	public virtual void FixedUpdate()
	{
		if (GameLogic.fade)
		{
			if (myOpacity < 1f) myOpacity += 0.05f;
		}
		else if (myOpacity > 0) myOpacity -= 0.05f;
		spr.color = new Color(1f, 1f, 1f, myOpacity);
	}
	
}
