/*
 * Moves a link button 10 units right and ties its height to the shared buttonPos on each physics
 * step, with the store button moving the opposite way. OpenLink opens a fixed external page for a
 * recognised button name.
 */
using System;
using UnityEngine;

[Serializable]
public class Link : MonoBehaviour
{
	private Transform trn;
	private float originY;
	public virtual void Start ()
	{
		trn = transform;
		Vector3 position= trn.localPosition;
		position.x += 10;
		trn.localPosition = position;
		// originY is the starting height, so y = originY ± 2·buttonPos. For example, buttonPos 0.5
		// puts most buttons 1 above their rest height and the store button 1 below.
		if (trn.name != "Button AppStore TK2D") {
			originY = trn.localPosition.y;
			Vector3 shifted= trn.localPosition;
			shifted.y = GameLogic.buttonPos*2+originY;
			trn.localPosition = shifted;
		} else {
			originY = trn.localPosition.y;
			Vector3 shifted= trn.localPosition;
			shifted.y = GameLogic.buttonPos*-2+originY;
			trn.localPosition = shifted;
		}
	}
	
	public virtual void FixedUpdate ()
	{
		if (trn.name != "Button AppStore TK2D") {
			Vector3 shifted= trn.localPosition;
			shifted.y = GameLogic.buttonPos*2+originY;
			trn.localPosition = shifted;
		} else {
			Vector3 shifted= trn.localPosition;
			shifted.y = GameLogic.buttonPos*-2+originY;
			trn.localPosition = shifted;
		}
	}
	
	public virtual void OpenLink ()
	{
		// Names not listed here open nothing.
		if (trn.name == "Button Facebook TK2D") Application.OpenURL("http://www.facebook.com/examplestudio") ; else if (trn.name == "Button Twitter TK2D") Application.OpenURL("http://twitter.com/examplestudio") ; else if (trn.name == "Button Homepage TK2D") Application.OpenURL("http://www.examplestudio.example/") ; else if (trn.name == "Button AppStore TK2D") Application.OpenURL("https://itunes.apple.com/app/duck-bumps/idAPP_STORE_ID") ;
	}
	
	public virtual void Main ()
	{
	}
	
}
