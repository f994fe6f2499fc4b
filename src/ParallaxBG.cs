using UnityEngine;

/// <summary>
/// Moves at half the camera's speed on both axes for a parallax depth effect.
/// </summary>
public class ParallaxBG : MonoBehaviour {
	Transform trn;
	Vector2 myOrigin;

	// Use this for initialization
	void Start () {
		trn = transform;
		myOrigin = new Vector2(trn.localPosition.x, trn.localPosition.y);
	}
	
	// Update is called once per frame
	void Update () {
		// Camera at x 4 puts this object 2 left of its original x.
		trn.localPosition = new Vector3(myOrigin.x - MoveCam.cameraPos.x/2, trn.localPosition.y, trn.localPosition.z);
		trn.localPosition = new Vector3(trn.localPosition.x, myOrigin.y - MoveCam.cameraPos.y/2, trn.localPosition.z);
	}
}
