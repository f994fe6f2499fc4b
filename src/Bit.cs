/*
 * Wraps an object around the play area. Past 2.2 at the top or bottom it reappears at the opposite
 * edge. Past 2.6 at a side it reappears just inside the other side, two units higher or lower.
 */
using UnityEngine;

[System.Serializable]
public class Bit : MonoBehaviour{

	private Transform t;
	private Rigidbody2D rb;
	
	//============================================================//
	
	public void Start(){
	
		t = transform;
		rb = rigidbody2D;
		
	}
	
	//============================================================//
	
	public void Update(){
	
		Vector3 pos;

		if(t.position.y < -2.2f){
			pos = t.position;
			pos.y = 2.20f;
			t.position = pos;
		}
		if(t.position.y >  2.2f){
			pos = t.position;
			pos.y = -2.2f;
			t.position = pos;
		}
		if(t.position.x < -2.6f){
			// The push keeps the exit direction, so a piece leaving left is still driven left
			// after reappearing on the right.
			rigidbody2D.AddForce(new Vector2(-1,0) * 150);
			pos = t.position;
			// 2.59 sits just inside the 2.6 bound, so the opposite side's check does not fire
			// straight away.
			pos.x = 2.59f;
			t.position = pos;
			pos = t.position;
			pos.y = pos.y + 2;
			t.position = pos;
		}
		if(t.position.x >  2.6f){
			rigidbody2D.AddForce(new Vector2(1,0) * 150);
			pos = t.position;
			pos.x = -2.59f;
			t.position = pos;
			pos = t.position;
			pos.y = pos.y - 2;
			t.position = pos;
		}

	}
	
}
