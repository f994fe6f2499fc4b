using System;
using UnityEngine;

[Serializable]
public class ScreenTouch : MonoBehaviour {
	public virtual void Start()
	{
	}

	/// <summary>
	/// It sits at x 0 only in state 1 and is moved to x -10 otherwise, so taps reach it only then.
	/// </summary>
	public virtual void Update()
	{
		if ((GameLogic.currentState == 1)) {
			var targetX = 0;
			var pos = transform.position;
			pos.x = targetX;
			transform.position = pos;
		}
		else {
			var targetX = -10;
			var pos = transform.position;
			pos.x = targetX;
			transform.position = pos;
		}
	}

	public virtual void OnMouseUp()
	{
		// A tap only advances state 1 to state 2.
		if ((GameLogic.currentState == 1)) GameLogic.currentState = 2;
	}

	public virtual void Main()
	{
	}

}
