/*
 * Runs the results panel. When GameLogic.showResults is raised it waits 0.33 s, and only if the
 * game is then in state 5 it slides the panel from local y 4 down to 0. It then awards one kill
 * each for the first to fourth placings, 0.1 s apart. Each award writes the killed value into the
 * first empty slot of the killer's ten-slot array, adds a point, plays a ding and checks slot 9
 * for a winner. AddFourthPoint runs last and either raises a rematch or marks the results ready.
 * When GameLogic.resultsProceed is set, it closes the curtains if there is no winner, or resets
 * all kills and AI flags if there is one.
 */
using System;
using UnityEngine;

[Serializable]
public class Results : MonoBehaviour {
	private Transform trn;
	/// <summary>
	/// Written to local y every frame, so the panel sits at y 4 until the slide starts.
	/// </summary>
	private float resultPos = 4F;

	/// <summary>
	/// 0 means no player has filled slot 9 yet. Otherwise it holds the player number, 1 to 4.
	/// </summary>
	private int ultimateWinner;

	private bool resultEnter;
	private bool resultExit;

	public AudioClip sfxPoint;

	public virtual void Start()
	{
		trn = transform;
	}

	/// <summary>
	/// Checked when the delayed call fires, not when showResults was seen. If the state is no
	/// longer 5 by then, the panel never slides in.
	/// </summary>
	public virtual void Enter()
	{
		if (GameLogic.currentState == 5) {
			resultEnter = true;
		}
	}

	public virtual void Update()
	{
		var pos = trn.localPosition;
		pos.y = resultPos;
		trn.localPosition = pos;
		// showResults is cleared in the same frame, so Enter is scheduled only once per request.
		if (GameLogic.showResults) {
			Invoke("Enter", 0.33F);
			GameLogic.showResults = false;
			GameLogic.hideControls = true;
		}
		if (resultEnter) {
			// Drops 0.2 per frame, which from 4 takes about 20 frames. On the next frame the four
			// awards are scheduled and resultEnter is cleared, so they are queued once.
			if (resultPos > 0) {
				resultPos -= 0.2F;
			}
			else {
				// The delays must keep AddFourthPoint last, because it reads ultimateWinner after
				// the other three awards have had their chance to set it.
				Invoke("AddFirstPoint", 0.5F);
				Invoke("AddSecondPoint", 0.6F);
				Invoke("AddThirdPoint", 0.7F);
				Invoke("AddFourthPoint", 0.8F);
				resultEnter = false;
			}
		}
		if (GameLogic.resultsProceed) {
			if (ultimateWinner == 0) {
				// resultExit keeps closeCurtains from being raised again on later frames while
				// resultsProceed stays set.
				if (!resultExit) {
					GameLogic.closeCurtains = true;
					resultExit = true;
				}
			}
			else {
				// With no guard, this reset repeats every frame for as long as resultsProceed
				// stays true.
				for (var i = 0; i < 10; i++) {
					GameLogic.playerOneKills[i] = 0;
					GameLogic.playerTwoKills[i] = 0;
					GameLogic.playerThreeKills[i] = 0;
					GameLogic.playerFourKills[i] = 0;
				}
				GameLogic.playerOneAI = true;
				GameLogic.playerTwoAI = true;
				GameLogic.playerThreeAI = true;
				GameLogic.playerFourAI = true;
			}
		}
	}

	public virtual void End()
	{
		GameLogic.resultsReadyToProceed = true;
	}

	public virtual void Rematch()
	{
		GameLogic.suggestRematch = true;
	}

	public virtual void Ding()
	{
		if (GameLogic.optionSound) GetComponent<AudioSource>().PlayOneShot(sfxPoint, 0.5F);
	}

	public virtual void AddFirstPoint()
	{
		// pointsLeft lets the loop write only one slot even though it visits all ten. For example,
		// with slots [3, 2, 0, 0, …], only index 2 receives firstKilled. If all ten slots are
		// filled, nothing is written and no point is added.
		var pointsLeft = 1;
		// A killer value outside 1 to 4 awards nothing.
		if (GameLogic.firstKiller == 1) {
			for (var i = 0; i < 10; i++) {
				// A slot counts as empty when its value is below 1, so a written killed value
				// under 1 would leave the slot looking empty.
				if (GameLogic.playerOneKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerOneKills[i] = GameLogic.firstKilled;
					GameLogic.playerOnePoints++;
					Ding();
					// The first placing sets the winner without checking. The later placings only
					// set it while it is still 0, so the earliest award that fills slot 9 decides
					// the winner.
					if (GameLogic.playerOneKills[9] > 0) ultimateWinner = 1;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.firstKiller == 2) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerTwoKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerTwoKills[i] = GameLogic.firstKilled;
					GameLogic.playerTwoPoints++;
					Ding();
					if (GameLogic.playerTwoKills[9] > 0) ultimateWinner = 2;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.firstKiller == 3) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerThreeKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerThreeKills[i] = GameLogic.firstKilled;
					GameLogic.playerThreePoints++;
					Ding();
					if (GameLogic.playerThreeKills[9] > 0) ultimateWinner = 3;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.firstKiller == 4) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerFourKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerFourKills[i] = GameLogic.firstKilled;
					GameLogic.playerFourPoints++;
					Ding();
					if (GameLogic.playerFourKills[9] > 0) ultimateWinner = 4;
					pointsLeft--;
				}
			}
		}
	}

	public virtual void AddSecondPoint()
	{
		var pointsLeft = 1;
		if (GameLogic.secondKiller == 1) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerOneKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerOneKills[i] = GameLogic.secondKilled;
					GameLogic.playerOnePoints++;
					Ding();
					if (GameLogic.playerOneKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 1;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.secondKiller == 2) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerTwoKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerTwoKills[i] = GameLogic.secondKilled;
					GameLogic.playerTwoPoints++;
					Ding();
					if (GameLogic.playerTwoKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 2;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.secondKiller == 3) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerThreeKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerThreeKills[i] = GameLogic.secondKilled;
					GameLogic.playerThreePoints++;
					Ding();
					if (GameLogic.playerThreeKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 3;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.secondKiller == 4) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerFourKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerFourKills[i] = GameLogic.secondKilled;
					GameLogic.playerFourPoints++;
					Ding();
					if (GameLogic.playerFourKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 4;
					pointsLeft--;
				}
			}
		}
	}

	public virtual void AddThirdPoint()
	{
		var pointsLeft = 1;
		if (GameLogic.thirdKiller == 1) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerOneKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerOneKills[i] = GameLogic.thirdKilled;
					GameLogic.playerOnePoints++;
					Ding();
					if (GameLogic.playerOneKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 1;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.thirdKiller == 2) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerTwoKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerTwoKills[i] = GameLogic.thirdKilled;
					GameLogic.playerTwoPoints++;
					Ding();
					if (GameLogic.playerTwoKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 2;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.thirdKiller == 3) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerThreeKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerThreeKills[i] = GameLogic.thirdKilled;
					GameLogic.playerThreePoints++;
					Ding();
					if (GameLogic.playerThreeKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 3;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.thirdKiller == 4) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerFourKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerFourKills[i] = GameLogic.thirdKilled;
					GameLogic.playerFourPoints++;
					Ding();
					if (GameLogic.playerFourKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 4;
					pointsLeft--;
				}
			}
		}
	}

	public virtual void AddFourthPoint()
	{
		var pointsLeft = 1;
		if (GameLogic.fourthKiller == 1) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerOneKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerOneKills[i] = GameLogic.fourthKilled;
					GameLogic.playerOnePoints++;
					Ding();
					if (GameLogic.playerOneKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 1;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.fourthKiller == 2) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerTwoKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerTwoKills[i] = GameLogic.fourthKilled;
					GameLogic.playerTwoPoints++;
					Ding();
					if (GameLogic.playerTwoKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 2;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.fourthKiller == 3) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerThreeKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerThreeKills[i] = GameLogic.fourthKilled;
					GameLogic.playerThreePoints++;
					Ding();
					if (GameLogic.playerThreeKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 3;
					pointsLeft--;
				}
			}
		}
		else if (GameLogic.fourthKiller == 4) {
			for (var i = 0; i < 10; i++) {
				if (GameLogic.playerFourKills[i] < 1 && pointsLeft > 0) {
					GameLogic.playerFourKills[i] = GameLogic.fourthKilled;
					GameLogic.playerFourPoints++;
					Ding();
					if (GameLogic.playerFourKills[9] > 0 && ultimateWinner == 0) ultimateWinner = 4;
					pointsLeft--;
				}
			}
		}
		// With a winner, it is published to GameLogic and Rematch fires 1.25 s later. Otherwise
		// End marks the results ready to proceed after 0.25 s.
		if (ultimateWinner > 0) {
			GameLogic.winner = ultimateWinner;
			Invoke("Rematch", 1.25F);
		}
		else Invoke("End", 0.25F);
	}

	public virtual void Main()
	{
	}

}
