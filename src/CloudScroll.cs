/*
 * Scrolls an object right by 0.005 per physics step while GameLogic.freeze is off. It jumps back
 * to x = 0 once it reaches 2.54, so the movement loops.
 */
using UnityEngine;

[System.Serializable]
public class CloudScroll : MonoBehaviour{

	Transform trn;
	
	//============================================================//

	public void Start(){
	
		trn = transform;
		
	}
	
	//============================================================//

	public void Update(){

	}
	
	//============================================================//

	public void FixedUpdate(){

		if(!GameLogic.freeze){

			Vector3 pos = trn.localPosition;
			if(pos.x < 2.54f) pos.x += 0.005f;
			else pos.x = 0;
			trn.localPosition = pos;

		}
		
	}
			
}
