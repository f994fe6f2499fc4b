/*
 * Sets a results-screen duck's face from a player number taken from its name. During a celebration
 * with a winner, the winner's duck alternates two win sprites and the others look sad. Otherwise a
 * duck whose player has points above 0 looks joyful, and any other duck keeps its current sprite.
 */
using UnityEngine;

public class ResultExpression : MonoBehaviour {
	Transform trn;
	SpriteRenderer spr;
	public Sprite duckJoy;
	public Sprite duckSad;
	public Sprite duckWin1;
	public Sprite duckWin2;
	
	int myPlayerNo;
	
	/// <summary>
	/// Starts on duckWin1; the first switch to duckWin2 comes after the first full delay.
	/// </summary>
	bool winState = true;
	int winStateCurrent;
	int winStateDelay = 10;
	
	// Use this for initialization
	void Start () {
		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		
		if(trn.name == "Result Duck Yellow") myPlayerNo = 1;
		else if(trn.name == "Result Duck Pink") myPlayerNo = 2;
		else if(trn.name == "Result Duck Green") myPlayerNo = 3;
		else if(trn.name == "Result Duck Blue") myPlayerNo = 4;
	}
	
	void FixedUpdate () {
		if(GameLogic.winner > 0 && GameLogic.celebration) 
		{
			if(GameLogic.winner == myPlayerNo)
			{
				// The counter runs 0 to 10 and flips on the next step, so each pose holds for 11
				// physics steps.
				if(winStateCurrent < winStateDelay) winStateCurrent++;
				else 
				{
					winState = !winState;
					winStateCurrent = 0;
				}
				if(winState) spr.sprite = duckWin1;
				else spr.sprite = duckWin2;
			}
			else spr.sprite = duckSad;
		}
		
		else if((myPlayerNo == 1 && GameLogic.playerOnePoints > 0) || (myPlayerNo == 2 && GameLogic.playerTwoPoints > 0) || (myPlayerNo == 3 && GameLogic.playerThreePoints > 0) || (myPlayerNo == 4 && GameLogic.playerFourPoints > 0)) 
		spr.sprite = duckJoy;
	}
}
