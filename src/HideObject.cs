/*
 * Component with only empty Update and Main methods; it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class HideObject : MonoBehaviour
{
	
	
	public virtual void Update ()
	{
	}
	
	public virtual void Main ()
	{
	}
	
}
