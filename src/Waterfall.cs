/*
 * Loops this object vertically: once it drops below -2.8 it is moved up by 5.6, so -2.85 becomes
 * 2.75.
 */
using System;
using UnityEngine;

[Serializable]
public class Waterfall : MonoBehaviour {
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (transform.position.y < -2.8f) {
			var pos = transform.position;
			pos.y += 5.6f;
			transform.position = pos;
		}
	}

	public virtual void Main()
	{
	}

}
