/*
 * Menu button that takes the number of human players from its object name and starts a game when
 * released. Its y follows GameLogic.buttonPos like the other menu items. OnPress, OnRelease and
 * OnCancel swap it between the pressed and regular sprites.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	Transform trn;
	SpriteRenderer sr;
	public Sprite buttonRegular;
	public Sprite buttonPressed;
	/// <summary>
	/// 1–4 for the player buttons. The options button gets 0, and so does any unlisted name,
	/// because 0 is the int default.
	/// </summary>
	int buttonType;
	public AudioClip sfxClick;
	float originY;
	
	// Use this for initialization
	void Start () {
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		trn.localPosition = new Vector3(trn.localPosition.x + 10, trn.localPosition.y, trn.localPosition.z);
		originY = trn.localPosition.y;
		trn.localPosition = new Vector3(trn.localPosition.x, -GameLogic.buttonPos*2+originY, trn.localPosition.z);
		
		if(trn.name == "Button 1P TK2D") buttonType = 1;
		else if(trn.name == "Button 2P TK2D") buttonType = 2;
		else if(trn.name == "Button 3P TK2D") buttonType = 3;
		else if(trn.name == "Button 4P TK2D") buttonType = 4;
		else if(trn.name == "Button Options TK2D") buttonType = 0;
	}
	
	// Update is called once per frame
	void Update () {
		trn.localPosition = new Vector3(trn.localPosition.x, -GameLogic.buttonPos*2+originY, trn.localPosition.z);
	}
	
	void OnPress () {
		sr.sprite = buttonPressed;
		// The click plays only when GameLogic.optionSound is on.
		if(GameLogic.optionSound) audio.PlayOneShot(sfxClick, 0.75f);
	}
	
	void OnRelease()
	{
		sr.sprite = buttonRegular;
		
		// Type 0 leaves humanPlayers unchanged, but it still raises the four start flags below.
		if(buttonType == 1) GameLogic.humanPlayers = 1;
		else if(buttonType == 2) GameLogic.humanPlayers = 2;
		else if(buttonType == 3) GameLogic.humanPlayers = 3;
		else if(buttonType == 4) GameLogic.humanPlayers = 4;
		
		GameLogic.closeCurtains = true;
		GameLogic.overCurtain = true;
		GameLogic.firstRound = true;
		GameLogic.startGame = true;
	}
	
	void OnCancel()
	{
		sr.sprite = buttonRegular;
	}
}
