/*
 * Moves a hint ten units left at start only during the first round of state 5. It destroys the
 * hint once the first round is over and the curtains are not closing.
 */
using UnityEngine;

[System.Serializable]
public class ControlHint : MonoBehaviour{
	
	private Transform trn;

	//============================================================//
	
	public void Start(){
	
		trn = transform;
		
		if(GameLogic.currentState==5 && GameLogic.firstRound){
			Vector3 pos = trn.localPosition;
			pos.x -= 10;
			trn.localPosition = pos;
		}
		
	}
	
	//============================================================//
	
	public void Update(){
		
		if(!GameLogic.firstRound && !GameLogic.closeCurtains) Destroy(gameObject);
		
	}
			
}
