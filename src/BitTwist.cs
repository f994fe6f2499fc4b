/*
 * Swaps in the duckBlocks sprite once at start when GameLogic.modDuckBlocks is set; Update does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class BitTwist : MonoBehaviour{

	public Sprite duckBlocks;

	//============================================================//

	public void Start(){

		if(GameLogic.modDuckBlocks){

			SpriteRenderer sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
			sr.sprite = duckBlocks;

		}

	}

	//============================================================//

	public void Update(){
		
	}

}
