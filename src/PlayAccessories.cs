/*
 * Keeps a menu decoration in step with the buttons: Start shifts it 10 units right, and every
 * frame sets its y to its starting y minus twice GameLogic.buttonPos.
 */
using UnityEngine;

public class PlayAccessories : MonoBehaviour {

	Transform trn;
	float originY;

	// Use this for initialization
	void Start () {
		trn = transform;
		originY = trn.localPosition.y;
		trn.localPosition = new Vector3(trn.localPosition.x + 10, trn.localPosition.y, trn.localPosition.z);
		trn.localPosition = new Vector3(trn.localPosition.x, -GameLogic.buttonPos*2+originY, trn.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		trn.localPosition = new Vector3(trn.localPosition.x, -GameLogic.buttonPos*2+originY, trn.localPosition.z);
	}
}
