/*
 * Keeps this clickable object at x 0 while currentState is 1 and parks it at x -10 otherwise, so a
 * click on it only advances the state from 1 to 2.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenTouch : MonoBehaviour {
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (GameLogic.currentState == 1) {
			var pos = transform.position;
			pos.x = 0;
			transform.position = pos;
		}
		else {
			var pos = transform.position;
			pos.x = -10;
			transform.position = pos;
		}
	}

	public virtual void OnMouseUp()
	{
		if (GameLogic.currentState == 1) GameLogic.currentState = 2;
	}

	public virtual void Main()
	{
	}

}
