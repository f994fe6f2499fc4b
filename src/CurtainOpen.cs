/*
 * Keeps a curtain at a fixed offset from followCamera, drawn at sorting order 333, and starts
 * turning at once. It plays a swish on the first physics step and turns clockwise 3.33 degrees per
 * step. When the turn is done, it destroys its parent object and itself with it.
 */
using UnityEngine;

[System.Serializable]
public class CurtainOpen : MonoBehaviour{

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
		
		if(!clipPlayed){
			audio.PlayOneShot(swish, 0.25f);
			clipPlayed = true;
		}

		// After 28 steps rotationAmount reaches about 93.2, and the following step destroys the
		// parent, so the curtain removes itself with no other call.
		if(rotationAmount < 90){
			transform.Rotate(0, 0, -rotationSpeed);
			rotationAmount += rotationSpeed;
		}
		else Destroy(tra.parent.gameObject);

	}

}
