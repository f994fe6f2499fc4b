/*
 * Runs a results sequence. The static resultPos slides from −3 to 0, the round's first three kills
 * are awarded as points one after another, and resultPos then slides to 3. Each point stores the
 * killed player's number in the killer's first empty slot of a 10-slot kill array, and filling
 * slot 9 marks an overall winner. Update drives the slide phases, while Invoke schedules the
 * points and End.
 */
using System;
using UnityEngine;

[Serializable]
public class OldResults : MonoBehaviour
{
	private int ultimateWinner;
	private bool proceed;
	private bool resultEnter;
	private bool resultExit;
	public  AudioClip sfxPoint;
	public OldResults ()
	{
		// Starting in the entry phase makes the slide-in begin on the first frame.
		resultEnter = true;
	}
	
	[NonSerialized]
	public  static float resultPos= -3f;
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if (resultEnter) {
			// At 0.2 per frame it takes about 15 frames to go from −3 to 0 before the points are
			// scheduled.
			if (resultPos < 0) {
				resultPos+=0.2f;
			} else {
				Invoke ("AddFirstPoint", 0.5f);
				Invoke ("AddSecondPoint", 0.75f);
				Invoke ("AddThirdPoint", 1f);
				resultEnter= false;
			}
		}
		if (resultExit) {
			if (resultPos < 3f) {
				resultPos+=0.2f;
			} else {
				resultExit= false;
				proceed= true;
			}
		}
		if (proceed) {
			// A winner ends the match: every player's 10 kill slots return to 0 and all four
			// players become AI-controlled.
			if (ultimateWinner != 0) {
				for(int i = 0; i < 10; i++) {
					GameLogic.playerOneKills[i] = 0;
					GameLogic.playerTwoKills[i] = 0;
					GameLogic.playerThreeKills[i] = 0;
					GameLogic.playerFourKills[i] = 0;
				}
				GameLogic.playerOneAI= true;
				GameLogic.playerTwoAI= true;
				GameLogic.playerThreeAI= true;
				GameLogic.playerFourAI= true;
			}
			resultPos= -3f;
		}
	}
	
	public virtual void End ()
	{
		resultExit= true;
	}
	
	/// <summary>
	/// Plays once per awarded point, at half volume, when sound is on.
	/// </summary>
	public virtual void Ding ()
	{
		if (GameLogic.optionSound) audio.PlayOneShot(sfxPoint, 0.5f);
	}
	
	public virtual void AddFirstPoint ()
	{
		// count 1 lets only the first empty slot (value below 1) take the point, even though the
		// loop visits all 10. Killed numbers are 1–4, so a filled slot never reads as empty, and a
		// full array or a killer of 0 adds nothing.
		int count= 1;
		int i;
		if (GameLogic.firstKiller == 1) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerOneKills[i] < 1 && count > 0) {
					GameLogic.playerOneKills[i]= GameLogic.firstKilled;
					Ding();
					// The first point sets the winner unconditionally, while the later points set
					// it only if none is chosen yet. So a player with 9 slots who scores the first
					// point wins even if a later point fills another player's slot 9.
					if (GameLogic.playerOneKills[9] > 0) ultimateWinner= 1 ;
					count--;
				}
			}
		} else if (GameLogic.firstKiller == 2) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerTwoKills[i] < 1 && count > 0) {
					GameLogic.playerTwoKills[i]= GameLogic.firstKilled;
					Ding();
					if (GameLogic.playerTwoKills[9] > 0) ultimateWinner= 2 ;
					count--;
				}
			}
		} else if (GameLogic.firstKiller == 3) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerThreeKills[i] < 1 && count > 0) {
					GameLogic.playerThreeKills[i]= GameLogic.firstKilled;
					Ding();
					if (GameLogic.playerThreeKills[9] > 0) ultimateWinner= 3 ;
					count--;
				}
			}
		} else if (GameLogic.firstKiller == 4) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerFourKills[i] < 1 && count > 0) {
					GameLogic.playerFourKills[i]= GameLogic.firstKilled;
					Ding();
					if (GameLogic.playerFourKills[9] > 0) ultimateWinner= 4 ;
					count--;
				}
			}
		}
	}
	
	public virtual void AddSecondPoint ()
	{
		int count= 1;
		int i;
		if (GameLogic.secondKiller == 1) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerOneKills[i] < 1 && count > 0) {
					GameLogic.playerOneKills[i]= GameLogic.secondKilled;
					Ding();
					if (GameLogic.playerOneKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 1 ;
					count--;
				}
			}
		} else if (GameLogic.secondKiller == 2) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerTwoKills[i] < 1 && count > 0) {
					GameLogic.playerTwoKills[i]= GameLogic.secondKilled;
					Ding();
					if (GameLogic.playerTwoKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 2 ;
					count--;
				}
			}
		} else if (GameLogic.secondKiller == 3) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerThreeKills[i] < 1 && count > 0) {
					GameLogic.playerThreeKills[i]= GameLogic.secondKilled;
					Ding();
					if (GameLogic.playerThreeKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 3 ;
					count--;
				}
			}
		} else if (GameLogic.secondKiller == 4) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerFourKills[i] < 1 && count > 0) {
					GameLogic.playerFourKills[i]= GameLogic.secondKilled;
					Ding();
					if (GameLogic.playerFourKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 4 ;
					count--;
				}
			}
		}
	}
	
	public virtual void AddThirdPoint ()
	{
		int count= 1;
		int i;
		if (GameLogic.thirdKiller == 1) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerOneKills[i] < 1 && count > 0) {
					GameLogic.playerOneKills[i]= GameLogic.thirdKilled;
					Ding();
					if (GameLogic.playerOneKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 1 ;
					count--;
				}
			}
		} else if (GameLogic.thirdKiller == 2) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerTwoKills[i] < 1 && count > 0) {
					GameLogic.playerTwoKills[i]= GameLogic.thirdKilled;
					Ding();
					if (GameLogic.playerTwoKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 2 ;
					count--;
				}
			}
		} else if (GameLogic.thirdKiller == 3) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerThreeKills[i] < 1 && count > 0) {
					GameLogic.playerThreeKills[i]= GameLogic.thirdKilled;
					Ding();
					if (GameLogic.playerThreeKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 3 ;
					count--;
				}
			}
		} else if (GameLogic.thirdKiller == 4) {
			for (i= 0; i < 10; i++) {
				if (GameLogic.playerFourKills[i] < 1 && count > 0) {
					GameLogic.playerFourKills[i]= GameLogic.thirdKilled;
					Ding();
					if (GameLogic.playerFourKills[9] > 0 && ultimateWinner == 0) ultimateWinner= 4 ;
					count--;
				}
			}
		}
		// With a winner, End starts the slide-out 2.5 s after the last point instead of 1 s.
		if (ultimateWinner > 0) {
			Invoke ("End", 2.5f);
		} else {
			Invoke ("End", 1f);
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
