/*
 * One point pip in a results row. The parent name Result1–Result4 gives the player. The pip's own
 * name pt1–pt10 gives an index 0–9 into that player's kills array. The pip shows in the player's
 * colour once that entry is above 0 and is hidden otherwise. Start checks once. Update keeps
 * checking until myCompletion is set, and after that the pip stays shown without reading the array
 * again.
 */
using UnityEngine;

public class ResultBit : MonoBehaviour {
	Transform trn;
	SpriteRenderer sr;
	/// <summary>
	/// Stays 0 if the parent name matches none of the four. Then no branch runs and the renderer is
	/// left as it was.
	/// </summary>
	int myPlayer;
	/// <summary>
	/// An unmatched name leaves 0, so slot 0 is read. Example: pt3 gives 2, which reads
	/// playerOneKills[2] for Result1.
	/// </summary>
	int myNumber;
	bool myCompletion = false;
	public Sprite yellow;
	public Sprite pink;
	public Sprite green;
	public Sprite blue;
	
	// Use this for initialization
	void Start () {
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		
		if(trn.parent.name == "Result1") myPlayer = 1;
		else if(trn.parent.name == "Result2") myPlayer = 2;
		else if(trn.parent.name == "Result3") myPlayer = 3;
		else if(trn.parent.name == "Result4") myPlayer = 4;
		
		if(trn.name == "pt1") myNumber = 0;
		else if(trn.name == "pt2") myNumber = 1;
		else if(trn.name == "pt3") myNumber = 2;
		else if(trn.name == "pt4") myNumber = 3;
		else if(trn.name == "pt5") myNumber = 4;
		else if(trn.name == "pt6") myNumber = 5;
		else if(trn.name == "pt7") myNumber = 6;
		else if(trn.name == "pt8") myNumber = 7;
		else if(trn.name == "pt9") myNumber = 8;
		else if(trn.name == "pt10") myNumber = 9;
		
		if(myPlayer == 1) 
		{
			// Only a value above 0 counts; 0 or a negative value hides the pip.
			if(GameLogic.playerOneKills[myNumber] > 0) 
			{
				sr.renderer.enabled = true;
				sr.sprite = yellow;
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
		else if(myPlayer == 2) 
		{
			if(GameLogic.playerTwoKills[myNumber] > 0) 
			{
				sr.renderer.enabled = true;
				sr.sprite = pink;
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
		else if(myPlayer == 3) 
		{
			if(GameLogic.playerThreeKills[myNumber] > 0) 
			{
				sr.renderer.enabled = true;
				sr.sprite = green;
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
		else if(myPlayer == 4) 
		{
			if(GameLogic.playerFourKills[myNumber] > 0) 
			{
				sr.renderer.enabled = true;
				sr.sprite = blue;
				myCompletion = true;
			}
			else sr.renderer.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// myCompletion is never reset, so a later drop back to 0 does not hide a shown pip.
		if(!myCompletion)
		{
			if(myPlayer == 1) 
			{
				if(GameLogic.playerOneKills[myNumber] > 0) 
				{
					sr.renderer.enabled = true;
					sr.sprite = yellow;
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
			else if(myPlayer == 2) 
			{
				if(GameLogic.playerTwoKills[myNumber] > 0) 
				{
					sr.renderer.enabled = true;
					sr.sprite = pink;
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
			else if(myPlayer == 3) 
			{
				if(GameLogic.playerThreeKills[myNumber] > 0) 
				{
					sr.renderer.enabled = true;
					sr.sprite = green;
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
			else if(myPlayer == 4) 
			{
				if(GameLogic.playerFourKills[myNumber] > 0) 
				{
					sr.renderer.enabled = true;
					sr.sprite = blue;
					myCompletion = true;
				}
				else sr.renderer.enabled = false;
			}
		}
	}
}
