/*
 * Keeps a curtain at a fixed offset from followCamera, drawn at sorting order 333. Once
 * GameLogic.ending is set, it plays a swish once and turns clockwise 3.33 degrees per physics
 * step.
 */
using UnityEngine;

[System.Serializable]
public class CurtainClose : MonoBehaviour{

	public Transform followCamera;
	
	private Transform tra;
	
	public AudioClip swish;
	private bool clipPlayed;
	
	private float originX;
	private float originY;
	
	private float actualRotation;
	private float rotationAmount;
	private float rotationSpeed = 3.33f;

	//============================================================//
	
	public void Start(){
		
		SpriteRenderer sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		sr.sortingOrder = 333;
		
		tra = transform;
		// The starting world position becomes the offset from the camera, because FixedUpdate adds
		// it to the camera's position.
		originX = tra.position.x;
		originY = tra.position.y;

	}
	
	//============================================================//
	
	public void FixedUpdate(){

		Vector3 pos = tra.position;
		pos.x = followCamera.position.x + originX;
		tra.position = pos;
		pos = tra.position;
		pos.y = followCamera.position.y + originY;
		tra.position = pos;
		
		if(GameLogic.ending){
			
			if(!clipPlayed){
				audio.PlayOneShot(swish, 0.25f);
				clipPlayed = true;
			}
			
			// The check comes before the add, so the turn takes 28 steps and ends near 93.2
			// degrees rather than exactly 90.
			if(rotationAmount < 90){
				transform.Rotate(0, 0, -rotationSpeed);
				rotationAmount += rotationSpeed;
			}
			
		}
		
	}
	
}
