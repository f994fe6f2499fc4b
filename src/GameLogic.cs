/*
 * Runs scene flow, rounds and shared match state as one MonoBehaviour that persists across level
 * loads; other scripts read and write its public statics. currentState picks the mode: 0 is the
 * start-up screen, 1 the main menu, 2 attract and 5 a game. LoadNew sets the music, loads a random
 * level and re-runs Init, which resets round state, rolls level modifiers and schedules the
 * countdown. Every frame Update polls request flags (startGame, endCurrentGame, closeCurtains) and
 * acts only once curtainsReady is true. It also starts DeathCheck, which handles each death once
 * and ends the round after the third.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameLogic : MonoBehaviour {
	
	#region Public Variables
	[System.NonSerialized]
	public static bool webVersion = true;
	[System.NonSerialized]
	public static bool optionSound = true;
	[System.NonSerialized]
	public static bool screenShotMode = false;
	[System.NonSerialized]
	public static bool suggestRematch = false;
	[System.NonSerialized]
	public static bool rematch = false;
	[System.NonSerialized]
	public static bool tutorialShown = false;
	[System.NonSerialized]
	public static bool optionMusic = true;
	bool optionMusicPrevious = true;
	[System.NonSerialized]
	public static bool optionAI = true;
	/// <summary>
	/// Mode switch read across this class: 0 waits three seconds and then EndIntro moves to 1; 1
	/// and 2 are the menu and attract modes; 5 is a match, including the Tutorial level.
	/// </summary>
	[System.NonSerialized]
	public static int currentState = 0;
	[System.NonSerialized]
	public static float buttonPos = 1.0f;
	[System.NonSerialized]
	public static float altBackPos = 1.0f;
	/// <summary>
	/// Init sets this to true and InitTimer clears it; ThreeBeeps keeps beeping only while it is
	/// still true.
	/// </summary>
	[System.NonSerialized]
	public static bool hold = true;

	[System.NonSerialized]
	public static int thisLevelModifierCount;
	[System.NonSerialized]
	public static bool modLowGravity = false;
	[System.NonSerialized]
	public static bool modDuckBlocks = false;
	[System.NonSerialized]
	public static bool modWobbly = false;
	[System.NonSerialized]
	public static bool modBouncy = false;
	[System.NonSerialized]
	public static bool modClusterDuck = false;
	/// <summary>
	/// NewLevelModifiers fills its draw pool with the integers 0 to modifierAmount - 1, so only
	/// those codes can be picked.
	/// </summary>
	int modifierAmount = 3; // Must update index of ugly randomizer with each new addition...

	[System.NonSerialized]
	public static bool p1Left = false;
	[System.NonSerialized]
	public static bool p1Right = false;
	[System.NonSerialized]
	public static bool p2Left = false;
	[System.NonSerialized]
	public static bool p2Right = false;
	[System.NonSerialized]
	public static bool p3Left = false;
	[System.NonSerialized]
	public static bool p3Right = false;
	[System.NonSerialized]
	public static bool p4Left = false;
	[System.NonSerialized]
	public static bool p4Right = false;
	[System.NonSerialized]
	public static bool firstRound = true;
	[System.NonSerialized]
	public static bool firstRoundDelay = true;
	[System.NonSerialized]
	public static bool playerOneReady = false;
	[System.NonSerialized]
	public static bool playerTwoReady = false;
	[System.NonSerialized]
	public static bool playerThreeReady = false;
	[System.NonSerialized]
	public static bool playerFourReady = false;
	
	[System.NonSerialized]
	public static bool playerOneReadyBounced = false;
	[System.NonSerialized]
	public static bool playerTwoReadyBounced = false;
	[System.NonSerialized]
	public static bool playerThreeReadyBounced = false;
	[System.NonSerialized]
	public static bool playerFourReadyBounced = false;
	/// <summary>
	/// Init increments this on each run in states 1, 2 and 5; WaitAndLoad compares it with
	/// attractInstance to ignore a close request from an earlier run.
	/// </summary>
	int currentInstance;
	int attractInstance;
	
	[System.NonSerialized]
	public static int playersReady = 0;

	
	[System.NonSerialized]
	public static bool playerOneAlive = true;
	[System.NonSerialized]
	public static bool playerTwoAlive = true;
	[System.NonSerialized]
	public static bool playerThreeAlive = true;
	[System.NonSerialized]
	public static bool playerFourAlive = true;
	
	[System.NonSerialized]
	public static bool playerOneAI = true;
	[System.NonSerialized]
	public static bool playerTwoAI = true;
	[System.NonSerialized]
	public static bool playerThreeAI = true;
	[System.NonSerialized]
	public static bool playerFourAI = true;
	
	[System.NonSerialized]
	public static bool playerOneStunned = false;
	[System.NonSerialized]
	public static bool playerTwoStunned = false;
	[System.NonSerialized]
	public static bool playerThreeStunned = false;
	[System.NonSerialized]
	public static bool playerFourStunned = false;
	
	[System.NonSerialized]
	public static float playerOneDeathX;
	[System.NonSerialized]
	public static float playerOneDeathY;
	[System.NonSerialized]
	public static float playerTwoDeathX;
	[System.NonSerialized]
	public static float playerTwoDeathY;
	[System.NonSerialized]
	public static float playerThreeDeathX;
	[System.NonSerialized]
	public static float playerThreeDeathY;
	[System.NonSerialized]
	public static float playerFourDeathX;
	[System.NonSerialized]
	public static float playerFourDeathY;
	
	[System.NonSerialized]
	public static float[] playerPositionX;
	[System.NonSerialized]
	public static float[] playerPositionY;
	
	[System.NonSerialized]
	public static int humanPlayers;
	/// <summary>
	/// Counts deaths of players whose AI flag is false; DeathCheck compares it with humanPlayers to
	/// trigger TripleTime.
	/// </summary>
	int humanPlayersDead = 0;
	
	[System.NonSerialized]
	public static int timeLeft;
	
	/// <summary>
	/// Number of deaths handled this round; DeathCheck caps the clock at two and ends the round at
	/// three or more.
	/// </summary>
	int killCount = 0;
	
	/// <summary>
	/// Value that Init and InitTimer copy into timeLeft at the start of each round.
	/// </summary>
	int matchDuration = 30;
	
	[System.NonSerialized]
	public static bool timeTripled = false;
	
	string currentLevel = "Waterfall";
	
	[System.NonSerialized]
	public static float logoPos = 0.0f;
	
	// GLOBAL STATE VARIABLES
	[System.NonSerialized]
	public static bool ending = false;
	[System.NonSerialized]
	public static bool resetting = false;
	[System.NonSerialized]
	public static bool openCurtains = false;
	[System.NonSerialized]
	public static bool closeCurtains = false;
	[System.NonSerialized]
	public static bool curtainsReady = false;
	[System.NonSerialized]
	public static bool overCurtain = false;
	[System.NonSerialized]
	public static bool fromGame = false;
	[System.NonSerialized]
	public static bool resultsDone = false;
	[System.NonSerialized]
	public static bool freeze = false;
	[System.NonSerialized]
	public static bool fade = false;
	[System.NonSerialized]
	public static bool startGame = false;
	[System.NonSerialized]
	public static bool endCurrentGame = false;
	
	[System.NonSerialized]
	public static bool playTitleTune = false;
	bool titleTunePlaying = false;
	
	[System.NonSerialized]
	public static bool playGameTune = false;
	
	/// <summary>
	/// Time scale that DeathCheck sets on each death; FixedUpdate restores 1 or 2 on its next step,
	/// so the slowdown is brief.
	/// </summary>
	float deathSlowdown = 0.3f;
	
	// SPAWN PROTECTION
	bool playerOneSpawnlings = false;
	bool playerTwoSpawnlings = false;
	bool playerThreeSpawnlings = false;
	bool playerFourSpawnlings = false;
	
	
	[System.NonSerialized]
	public static int firstKilled;
	[System.NonSerialized]
	public static int firstKiller;
	[System.NonSerialized]
	public static int secondKilled;
	[System.NonSerialized]
	public static int secondKiller;
	[System.NonSerialized]
	public static int thirdKilled;
	[System.NonSerialized]
	public static int thirdKiller;
	[System.NonSerialized]
	public static int fourthKiller;
	[System.NonSerialized]
	public static int fourthKilled;
	
	[System.NonSerialized]
	public static int winner;
	
	/// <summary>
	/// Guards Update so Celebrate is scheduled only once per round; Init clears it.
	/// </summary>
	bool celebrating = false;
	float celebrationDelay = 0.75f;
	[System.NonSerialized]
	public static bool celebration;
	
	#region Points
	/// <summary>
	/// Ten-entry arrays allocated in Main; EndGame and Rematch zero indices 0 to 9, so Main must
	/// run before either of them.
	/// </summary>
	[System.NonSerialized]
	public static int[] playerOneKills;
	[System.NonSerialized]
	public static int[] playerTwoKills;
	[System.NonSerialized]
	public static int[] playerThreeKills;
	[System.NonSerialized]
	public static int[] playerFourKills;
	
	[System.NonSerialized]
	public static int playerOnePoints;
	[System.NonSerialized]
	public static int playerTwoPoints;
	[System.NonSerialized]
	public static int playerThreePoints;
	[System.NonSerialized]
	public static int playerFourPoints;
	#endregion
	#region SFX and Prefabs
	/// <summary>
	/// Score markers that DeathCheck spawns at a death position during a match; which marker is
	/// used depends on which kill slots are still zero.
	/// </summary>
	public GameObject firstPoint;
	public GameObject secondPoint;
	public GameObject thirdPoint;
	public GameObject fourthPoint;
	
	/// <summary>
	/// Debris prefabs in each player's colour, spawned around the death point: four copies, or
	/// eight under modClusterDuck.
	/// </summary>
	public GameObject yellowBit;
	public GameObject purpleBit;
	public GameObject greenBit;
	public GameObject blueBit;
	
	public GameObject balloon;
	
	public AudioClip sfxDeath;
	public AudioClip titleSong;
	#endregion
	#region Results Variables
	[System.NonSerialized]
	public static bool showResults = false;
	[System.NonSerialized]
	public static bool resultsReadyToProceed = false;
	[System.NonSerialized]
	public static bool resultsProceed = false;
	[System.NonSerialized]
	public static bool hideControls = false;
	
	/// <summary>
	/// Set to true by ThreeBeeps on each countdown beep and cleared by Init.
	/// </summary>
	[System.NonSerialized]
	public static bool counterBeep = false;
	int beepNo = 0;
	#endregion
	#endregion

	/// <summary>
	/// DontDestroyOnLoad keeps this object, and the round state it holds, alive across the
	/// Application.LoadLevel calls in RandomizeLevel.
	/// </summary>
	public void Start() {
		
		DontDestroyOnLoad (gameObject);
		
		StartCoroutine(Init());
	}
	
	/// <summary>
	/// Coroutine started by Start and by every LoadNew. Before its first yield it resets all
	/// per-round state in play states, so callers see the reset at once. It then schedules the
	/// countdown differently for menus, later match rounds and state 0.
	/// </summary>
	public IEnumerator Init() {
		if (currentState == 1 || currentState == 5 || currentState == 2) {
			
			suggestRematch = false;
			
			counterBeep = false;
			beepNo = 0;
		
			// Bumping this makes any pending WaitAndLoad from before this reset leave
			// closeCurtains alone.
			currentInstance++;
			freeze = false;
			
			// RESET PLAYER NODES
			p1Left = false;
			p1Right = false;
			p2Left = false;
			p2Right = false;
			p3Left = false;
			p3Right = false;
			p4Left = false;
			p4Right = false;

			// RESET PLAYER READY STATES
			playerOneReady = false;
			playerTwoReady = false;
			playerThreeReady = false;
			playerFourReady = false;
			
			playerOneReadyBounced = false;
			playerTwoReadyBounced = false;
			playerThreeReadyBounced = false;
			playerFourReadyBounced = false;
			
			playersReady = 0;

			// RESET DUCKLINGS
			playerOneAlive = true;
			playerTwoAlive = true;
			playerThreeAlive = true;
			playerFourAlive = true;
			
			playerOneStunned = false;
			playerTwoStunned = false;
			playerThreeStunned = false;
			playerFourStunned = false;

			playerOneSpawnlings = false;
			playerTwoSpawnlings = false;
			playerThreeSpawnlings = false;
			playerFourSpawnlings = false;
			
			playerOnePoints = 0;
			playerTwoPoints = 0;
			playerThreePoints = 0;
			playerFourPoints = 0;
			
			// RESET HEAD TO HEADS
			firstKilled = 0;
			firstKiller = 0;
			secondKilled = 0;
			secondKiller = 0;
			thirdKilled = 0;
			thirdKiller = 0;
			fourthKilled = 0;
			fourthKiller = 0;
			winner = 0;
			
			celebrating = false;
			celebration = false;
			hold = true;
			ending = false;
			resetting = false;

			showResults = false;
			resultsReadyToProceed = false;
			resultsProceed = false;
			hideControls = false;
			resultsDone = false;
			
			killCount = 0;
			timeLeft = matchDuration;
			humanPlayersDead = 0;
			timeTripled = false;
			
			// Resets the curtain handshake. Because closeCurtains becomes false here, the close
			// request that led to this reload does not fire again.
			openCurtains = true;
			closeCurtains = false;
			curtainsReady = false;
			
			firstRoundDelay = true;
			
			if (fromGame || GameLogic.currentState == 5) // GameOver overCurtain hack
				overCurtain = true;
			else
				overCurtain = false;
			
			// Runs while firstRound still holds its old value. On the very first Init in state 1,
			// firstRound is still true, so that level gets zero modifiers.
			NewLevelModifiers();
			
			// Menu and attract states skip the beeps: the timer starts after 0.25 s, and
			// firstRound is cleared so Update's ready check stays off.
			if (GameLogic.currentState == 1 || GameLogic.currentState == 2) {
				firstRound = false;
				yield return new WaitForSeconds (0.25f);
				StartCoroutine("InitTimer");
			}
			
			else if (!firstRound) { // FIRST ROUND DELAY GRACE...
				// Later match rounds get the beep countdown, and the timer starts as the beeps end
				// (beeps at 1.0, 1.5 and 2.0 s, stop at 2.5 s). In a first-round match neither
				// branch runs; Update's ready check calls EndTutorial instead.
				StartCoroutine(ThreeBeeps());
				yield return new WaitForSeconds (2.5f);
				StartCoroutine("InitTimer");
			}
			
		}

		// State 0 gets no reset. It moves on to the main menu after three seconds.
		if (GameLogic.currentState == 0)
		{
			yield return new WaitForSeconds (3);
			StartCoroutine("EndIntro");
		}
	}
	
	/// <summary>
	/// Self-rescheduling countdown through ReBeep, running only in state 5 while hold is true.
	/// Trace: beepNo 0 waits 1 s and becomes 1; beepNo 1, 2 and 3 each set counterBeep and wait 0.5
	/// s; at 4 it stops, 2.5 s after the start.
	/// </summary>
	public IEnumerator ThreeBeeps() {
		if (GameLogic.currentState == 5 && hold) {
			if (beepNo == 0) {// Don't worry about synching the first....
				yield return new WaitForSeconds (1.0f);
					StartCoroutine("ReBeep");
			} else if (beepNo < 4) {
				counterBeep = true;
				yield return new WaitForSeconds (0.5f);
				StartCoroutine("ReBeep");
			}
		}
	}
	
	/// <summary>
	/// Advances the beep counter before re-entering ThreeBeeps so that each call moves one step
	/// through the sequence.
	/// </summary>
	public void ReBeep() {
		beepNo++;
		StartCoroutine(ThreeBeeps());
	}
	
	/// <summary>
	/// Leaves state 0 and reloads through LoadNew, which picks the title tune for state 1.
	/// </summary>
	public void EndIntro() {
		GameLogic.currentState = 1;
		LoadNew();
	}
	
	/// <summary>
	/// Clears firstRound before its first yield, so Update stops calling this as soon as it has
	/// been started once. Then it runs the same beep-then-timer sequence as a later round.
	/// </summary>
	public IEnumerator EndTutorial() {
		firstRound = false;
		
		StartCoroutine(ThreeBeeps());
		yield return new WaitForSeconds (2.5f);
		StartCoroutine("InitTimer");
	}

	/// <summary>
	/// Releases hold and restarts the clock, unless a close is already pending or the round is
	/// still waiting for players to get ready.
	/// </summary>
	public void InitTimer() {
		if (!firstRound && !GameLogic.closeCurtains)
		{
			hold = false;
			timeLeft = matchDuration;
		}
	}

	/// <summary>
	/// Clears all modifier flags, then chooses a random number of distinct codes from the pool and
	/// sets gravity to match.
	/// </summary>
	public void NewLevelModifiers() {
		
		modLowGravity = false;
		modDuckBlocks = false;
		modBouncy = false;
		modClusterDuck = false;
		modWobbly = false;
		
		// Integer Random.Range excludes its upper bound, so this gives 0 to 3 modifiers. The first
		// round is forced to 0.
		thisLevelModifierCount = Random.Range(0, 4);
		
		if (firstRound)
			thisLevelModifierCount = 0;
		
		List<int> modList = new List<int>(modifierAmount);
		for (int i = 0; i < modifierAmount; i++)
			modList.Add (i);
		
		for (int j = 0; j < GameLogic.thisLevelModifierCount; j++) {

			// Each pick is removed from modList, so a code can't repeat. With three entries and a
			// count of 3, every entry is used and the list ends empty.
			int newRand = UnityEngine.Random.Range(0, modList.Count);
			
			if (modList[newRand] == 0)
				modWobbly = true;
			else if (modList[newRand] == 1)
				modDuckBlocks = true;
			else if (modList[newRand] == 2)
				modClusterDuck = true;
			else if (modList[newRand] == 3)
				modBouncy = true;
			else if (modList[newRand] == 4)
				modLowGravity = true;
			
			modList.RemoveAt (newRand);
			
		}
		
		// Gravity is global to Physics2D and persists across level loads, so it is set on every
		// call rather than only when the flag changes.
		if (modLowGravity)
			Physics2D.gravity = new Vector2(0f, -7f);
		else
			Physics2D.gravity = new Vector2(0f, -9.81f);
	}
	
	/// <summary>
	/// Handles a pending rematch, keeps Time.timeScale at 2 when tripled or 1 otherwise, and eases
	/// the menu UI positions each physics step.
	/// </summary>
	public void FixedUpdate() {
		
		// The flag is cleared after Rematch has run, so each request is handled once.
		if (GameLogic.rematch) {
			Rematch();
			GameLogic.rematch = false;
		}
		
		// This also undoes the deathSlowdown and TripleTime scale changes at the next physics
		// step.
		if (GameLogic.timeTripled) {
			if (Time.timeScale != 2)
				Time.timeScale = 2;
		} else {
			if (Time.timeScale != 1)
				Time.timeScale = 1;
		}
		
		if (currentState == 1) { // MAIN MENU
			fade = false;
			// Main menu: the logo slides toward 0 by 0.025 a step, and both button offsets rise
			// toward 1 by 0.05.
			if (logoPos > 0)
				logoPos -= 0.025f;

			if (buttonPos < 1.0f)
				buttonPos += 0.05f;

			if (altBackPos < 1.0f)
				altBackPos += 0.05f;
		}
		
		if (currentState == 2) { // ATTRACT
			fade = true;
			// Coming back from a game, the attract layout snaps into place for one step instead of
			// animating, and fromGame is consumed.
			if (fromGame) {
				logoPos = 0.4f;
				buttonPos = 0;
				altBackPos = 1.0f;

				fromGame = false;
			} else {

			// The logo settles in a band from 0.39 to 0.41. From the 2.6 that Update sets during a
			// game, it drops 0.2 a step and reaches about 0.4 after 11 steps. From below, it
			// climbs 0.025 a step.
			if (logoPos < 0.39f)
				logoPos += 0.025f;
			else if (logoPos > 0.41f)
				logoPos -= 0.2f;

			// buttonPos moves down to 0, and any overshoot below 0 is clamped.
			if (buttonPos > 0)
				buttonPos -= 0.05f;
			else if (buttonPos < 0)
				buttonPos = 0;

			if (altBackPos < 1.0f)
				altBackPos += 0.05f;
			}
		}
	}
	
	/// <summary>
	/// Per-frame driver. It finishes the tutorial, counts first-round readiness, starts celebration
	/// and music, runs death handling, serves curtain-gated requests and parks the menu UI during
	/// play.
	/// </summary>
	public void Update() {
		
		// Once the tutorial results are confirmed, tutorialShown is set before LoadNew, so
		// RandomizeLevel picks a random arena instead of reloading Tutorial.
		if (currentState == 5 && !tutorialShown && resultsProceed)
		{
			tutorialShown = true;
			LoadNew();
		}
		
		// On the first frame after Init, firstRoundDelay clears any held inputs and the ready
		// count. Later frames mark a player ready on their first left or right press.
		if (firstRound) {
			if (firstRoundDelay) {
				firstRoundDelay = false;

				p1Left = false;
				p1Right = false;
				p2Left = false;
				p2Right = false;
				p3Left = false;
				p3Right = false;
				p4Left = false;
				p4Right = false;

				playersReady = 0;
			} else {
			
			// The match starts when every human is ready. The nonzero check keeps a game with no
			// human players from starting here.
			if (playersReady == humanPlayers && playersReady != 0) {
				StartCoroutine(EndTutorial());
			} else {
				if (p1Left || p1Right)
					if (!playerOneReady) {
					playerOneReady = true;
					playersReady++;
				} if (p2Left || p2Right)
					if (!playerTwoReady) {
					playerTwoReady = true;
					playersReady++;
				} if (p3Left || p3Right)
					if (!playerThreeReady) {
					playerThreeReady = true;
					playersReady++;
				} if (p4Left || p4Right)
					if (!playerFourReady) {
					playerFourReady = true;
					playersReady++;
				}
			}
			}
		}
		
		// Celebrate runs celebrationDelay (0.75 s) after a winner is set; celebrating prevents a
		// second Invoke.
		if (GameLogic.winner > 0 && !celebrating) {
			Invoke ("Celebrate", celebrationDelay);
			celebrating = true;
		}

		// Music is stopped on every frame it is off. The tune can restart later because
		// titleTunePlaying is cleared.
		if (!optionMusic)
		{
			audio.Stop ();
			titleTunePlaying = false;
		}
		
		if (playTitleTune && optionMusic && !titleTunePlaying) {
			audio.Play();
			titleTunePlaying = true;
		}
		
		// Started every frame in these states. The per-player spawnling flags make sure each death
		// is handled only once.
		if (currentState == 5 || currentState == 1 || currentState == 2) { // GAME OR ATTRACT OR MAIN MENU
			StartCoroutine(DeathCheck());
		}

		// Start and end requests wait for curtainsReady. After Rematch, startGame runs first; its
		// LoadNew re-runs Init, which clears closeCurtains before the check at the bottom of this
		// frame.
		if (startGame && curtainsReady) {
			StartNewGame();
			startGame = false;
		}

		if (endCurrentGame && curtainsReady) {
			EndGame();
			endCurrentGame = false;
		}
		
		// Any other state, such as 5, hides the menu: logo at 2.6, buttons at 1, alt back at 0.
		// The screen fades only while freeze is set.
		if (currentState != 2 && currentState != 1 && currentState != 0) { // NOT ATTRACT NOR MAIN MENU
			if (!freeze)
				fade = false;
			else
				fade = true;
			logoPos = 2.6f;
			buttonPos = 1.0f;
			altBackPos = 0;
		}
		
		// Reload on close. curtainsReady is cleared so that one close produces one load.
		if (closeCurtains && curtainsReady) {
			LoadNew();
			curtainsReady = false;
		}
	}
	
	/// <summary>
	/// Switches to match state and reloads; LoadNew then loads Tutorial if it has not yet been
	/// shown.
	/// </summary>
	public void StartNewGame() {
		
		GameLogic.currentState = 5;
		LoadNew();
	}

	/// <summary>
	/// Returns to attract: every player goes back to AI, the kill arrays are zeroed and a new level
	/// is loaded.
	/// </summary>
	public void EndGame() {
		GameLogic.currentState = 2;
		
		playerOneAI = true;
		playerTwoAI = true;
		playerThreeAI = true;
		playerFourAI = true;
		
		for (int i = 0; i < 10; i++) {
			playerOneKills[i] = 0;
			playerTwoKills[i] = 0;
			playerThreeKills[i] = 0;
			playerFourKills[i] = 0;
		}
		
		playGameTune = false;
		fade = true;
		
		LoadNew();
	}
	
	/// <summary>
	/// After two seconds, requests a curtain close unless Init has run again in the meantime and
	/// changed currentInstance.
	/// </summary>
	public IEnumerator WaitAndLoad() {
		attractInstance = currentInstance;
		yield return new WaitForSeconds (2);
		
		if (attractInstance == currentInstance)
			closeCurtains = true;
	}
	
	/// <summary>
	/// Marks the current scene as ending, loads the next level and chooses music by state. State 5
	/// stops the title tune and, after the tutorial, asks for the game tune. Init then resets the
	/// round.
	/// </summary>
	public void LoadNew() {
		ending = true;
		RandomizeLevel();
		if (GameLogic.currentState == 2 || GameLogic.currentState == 1)
		{
			playTitleTune = true;
		} else if (GameLogic.currentState == 5 && !tutorialShown)
		{
			audio.Stop ();
			playTitleTune = false;
		} else {
			audio.Stop ();
			playTitleTune = false;
			titleTunePlaying = false;
			playGameTune = true;
		}
		StartCoroutine(Init());
	}
	
	public void Rematch() {
		closeCurtains = true;
		
		overCurtain = true;
		startGame = true;
		
		
		for (int i = 0; i < 10; i++) {
			playerOneKills[i] = 0;
			playerTwoKills[i] = 0;
			playerThreeKills[i] = 0;
			playerFourKills[i] = 0;
		}
	}
	
	/// <summary>
	/// Rolls 1 to 4 from Random.Range with an exclusive upper bound. The roll is ignored when a
	/// match starts before the tutorial has been shown.
	/// </summary>
	public void RandomizeLevel() {

			// GET A RANDOM LEVEL...
			int randLevel = UnityEngine.Random.Range(1, 5);
		
		if (!tutorialShown && currentState == 5)
			Application.LoadLevel ("Tutorial");
		else if (randLevel == 1)
			UnityEngine.Application.LoadLevel ("Temple");
		else if (randLevel == 2)
			UnityEngine.Application.LoadLevel ("Pelredex");
		else if (randLevel == 3)
			UnityEngine.Application.LoadLevel ("Original");
		else if (randLevel == 4)
			UnityEngine.Application.LoadLevel ("Waterfall");
	}
	
	/// <summary>
	/// Checks each player for a new death. For each one it spawns debris and a score marker, counts
	/// the kill and slows time. It then decides whether to shorten the clock, end the round or
	/// triple time.
	/// </summary>
	public IEnumerator DeathCheck() {
		
		// The spawnlings flag stays set until Init, so each death is handled once, even though
		// this runs every frame.
		if (!GameLogic.playerOneAlive && !playerOneSpawnlings) {
			
			Instantiate(yellowBit, new Vector2(playerOneDeathX - 0.04f, playerOneDeathY - 0.04f), Quaternion.identity);
			Instantiate(yellowBit, new Vector2(playerOneDeathX - 0.04f, playerOneDeathY + 0.04f), Quaternion.identity);
			Instantiate(yellowBit, new Vector2(playerOneDeathX + 0.04f, playerOneDeathY - 0.04f), Quaternion.identity);
			Instantiate(yellowBit, new Vector2(playerOneDeathX + 0.04f, playerOneDeathY + 0.04f), Quaternion.identity);
			
			// Cluster mode adds four more bits, placed slightly wider (0.06 instead of 0.04).
			if (modClusterDuck) {
				Instantiate(yellowBit, new Vector2(playerOneDeathX - 0.06f, playerOneDeathY - 0.06f), Quaternion.identity);
				Instantiate(yellowBit, new Vector2(playerOneDeathX - 0.06f, playerOneDeathY + 0.06f), Quaternion.identity);
				Instantiate(yellowBit, new Vector2(playerOneDeathX + 0.06f, playerOneDeathY - 0.06f), Quaternion.identity);
				Instantiate(yellowBit, new Vector2(playerOneDeathX + 0.06f, playerOneDeathY + 0.06f), Quaternion.identity);
			}
			
			// Clears the dead player's inputs so that nothing left over acts on the next frame.
			p1Left = false;
			p1Right = false;
			
			// The nested else-if chain binds to the inner if, so the state check covers all four
			// markers. No marker spawns once timeLeft has reached 0.
			if (currentState == 5)
				if (secondKilled == 0 && timeLeft > 0)
					Instantiate(firstPoint, new Vector2(playerOneDeathX, playerOneDeathY), Quaternion.identity);
			
				else if (thirdKilled == 0 && timeLeft > 0)
					Instantiate(secondPoint, new Vector2(playerOneDeathX, playerOneDeathY), Quaternion.identity);
			
				else if (fourthKilled == 0 && timeLeft > 0)
					Instantiate(thirdPoint, new Vector2(playerOneDeathX, playerOneDeathY), Quaternion.identity);
			 
				else if (timeLeft > 0)
					Instantiate(fourthPoint, new Vector2(playerOneDeathX, playerOneDeathY), Quaternion.identity);
			
			killCount++;
			
			if (currentState == 5 && !ending && optionSound)
				audio.PlayOneShot(sfxDeath, 1.0f);
			
			playerOneSpawnlings = true;
			
			// FixedUpdate resets the time scale to 1 or 2 on its next step.
			Time.timeScale = deathSlowdown; // KICK IN DOORS
				
			// Only players with their AI flag false count toward the human-death check below.
			if (!playerOneAI)
				humanPlayersDead++;
		}
		
		// Same handling as player one, using the purple prefab and player two's death position and
		// flags.
		if (!playerTwoAlive && !playerTwoSpawnlings) {
			Instantiate(purpleBit, new Vector2(playerTwoDeathX - 0.04f, playerTwoDeathY - 0.04f), Quaternion.identity);
			Instantiate(purpleBit, new Vector2(playerTwoDeathX - 0.04f, playerTwoDeathY + 0.04f), Quaternion.identity);
			Instantiate(purpleBit, new Vector2(playerTwoDeathX + 0.04f, playerTwoDeathY - 0.04f), Quaternion.identity);
			Instantiate(purpleBit, new Vector2(playerTwoDeathX + 0.04f, playerTwoDeathY + 0.04f), Quaternion.identity);
			
			if (modClusterDuck) {
				Instantiate(purpleBit, new Vector2(playerTwoDeathX - 0.06f, playerTwoDeathY - 0.06f), Quaternion.identity);
				Instantiate(purpleBit, new Vector2(playerTwoDeathX - 0.06f, playerTwoDeathY + 0.06f), Quaternion.identity);
				Instantiate(purpleBit, new Vector2(playerTwoDeathX + 0.06f, playerTwoDeathY - 0.06f), Quaternion.identity);
				Instantiate(purpleBit, new Vector2(playerTwoDeathX + 0.06f, playerTwoDeathY + 0.06f), Quaternion.identity);
			}
			
			p2Left = false;
			p2Right = false;
			
			if (currentState == 5)
				if (secondKilled == 0 && timeLeft > 0)
					Instantiate(firstPoint, new Vector2(playerTwoDeathX, playerTwoDeathY), Quaternion.identity);
			
				else if (thirdKilled == 0 && timeLeft > 0)
					Instantiate(secondPoint, new Vector2(playerTwoDeathX, playerTwoDeathY), Quaternion.identity);
			
				else if (fourthKilled == 0 && timeLeft > 0)
					Instantiate(thirdPoint, new Vector2(playerTwoDeathX, playerTwoDeathY), Quaternion.identity);
			 
				else if (timeLeft > 0)
					Instantiate(fourthPoint, new Vector2(playerTwoDeathX, playerTwoDeathY), Quaternion.identity);
			
			killCount++;
			
			if (currentState == 5 && !ending && optionSound)
				audio.PlayOneShot(sfxDeath, 1.0f);
			
			playerTwoSpawnlings = true;
			
			Time.timeScale = deathSlowdown;
			
			if (!playerTwoAI)
				humanPlayersDead++;
		}
		
		// Same handling as player one, using the green prefab and player three's death position
		// and flags.
		if (!playerThreeAlive && !playerThreeSpawnlings) {
			Instantiate(greenBit, new Vector2(playerThreeDeathX - 0.04f, playerThreeDeathY - 0.04f), Quaternion.identity);
			Instantiate(greenBit, new Vector2(playerThreeDeathX - 0.04f, playerThreeDeathY + 0.04f), Quaternion.identity);
			Instantiate(greenBit, new Vector2(playerThreeDeathX + 0.04f, playerThreeDeathY - 0.04f), Quaternion.identity);
			Instantiate(greenBit, new Vector2(playerThreeDeathX + 0.04f, playerThreeDeathY + 0.04f), Quaternion.identity);
			
			if (modClusterDuck) {
				Instantiate(greenBit, new Vector2(playerThreeDeathX - 0.06f, playerThreeDeathY - 0.06f), Quaternion.identity);
				Instantiate(greenBit, new Vector2(playerThreeDeathX - 0.06f, playerThreeDeathY + 0.06f), Quaternion.identity);
				Instantiate(greenBit, new Vector2(playerThreeDeathX + 0.06f, playerThreeDeathY - 0.06f), Quaternion.identity);
				Instantiate(greenBit, new Vector2(playerThreeDeathX + 0.06f, playerThreeDeathY + 0.06f), Quaternion.identity);
			}
			
			p3Left = false;
			p3Right = false;
			
			if (currentState == 5)
				if (secondKilled == 0 && timeLeft > 0)
					Instantiate(firstPoint, new Vector2(playerThreeDeathX, playerThreeDeathY), Quaternion.identity);
			
				else if (thirdKilled == 0 && timeLeft > 0)
					Instantiate(secondPoint, new Vector2(playerThreeDeathX, playerThreeDeathY), Quaternion.identity);
			
				else if (fourthKilled == 0 && timeLeft > 0)
					Instantiate(thirdPoint, new Vector2(playerThreeDeathX, playerThreeDeathY), Quaternion.identity);
			 
				else if (timeLeft > 0)
					Instantiate(fourthPoint, new Vector2(playerThreeDeathX, playerThreeDeathY), Quaternion.identity);
			
			killCount++;
			
			if (currentState == 5 && !ending && optionSound)
				audio.PlayOneShot(sfxDeath, 1.0f);
			
			playerThreeSpawnlings = true;
			
			Time.timeScale = deathSlowdown;
			
			if (!playerThreeAI)
				humanPlayersDead++;
		}
		
		// Same handling as player one, using the blue prefab and player four's death position and
		// flags.
		if (!playerFourAlive && !playerFourSpawnlings) {
			Instantiate(blueBit, new Vector2(playerFourDeathX - 0.04f, playerFourDeathY - 0.04f), Quaternion.identity);
			Instantiate(blueBit, new Vector2(playerFourDeathX - 0.04f, playerFourDeathY + 0.04f), Quaternion.identity);
			Instantiate(blueBit, new Vector2(playerFourDeathX + 0.04f, playerFourDeathY - 0.04f), Quaternion.identity);
			Instantiate(blueBit, new Vector2(playerFourDeathX + 0.04f, playerFourDeathY + 0.04f), Quaternion.identity);
			
			if (modClusterDuck) {
				Instantiate(blueBit, new Vector2(playerFourDeathX - 0.06f, playerFourDeathY - 0.06f), Quaternion.identity);
				Instantiate(blueBit, new Vector2(playerFourDeathX - 0.06f, playerFourDeathY + 0.06f), Quaternion.identity);
				Instantiate(blueBit, new Vector2(playerFourDeathX + 0.06f, playerFourDeathY - 0.06f), Quaternion.identity);
				Instantiate(blueBit, new Vector2(playerFourDeathX + 0.06f, playerFourDeathY + 0.06f), Quaternion.identity);
			}
			
			
			p4Left = false;
			p4Right = false;
			
			if (currentState == 5)
				if (secondKilled == 0 && timeLeft > 0)
					Instantiate(firstPoint, new Vector2(playerFourDeathX, playerFourDeathY), Quaternion.identity);
			
				else if (thirdKilled == 0 && timeLeft > 0)
					Instantiate(secondPoint, new Vector2(playerFourDeathX, playerFourDeathY), Quaternion.identity);
			
				else if (fourthKilled == 0 && timeLeft > 0)
					Instantiate(thirdPoint, new Vector2(playerFourDeathX, playerFourDeathY), Quaternion.identity);
			 
				else if (timeLeft > 0)
					Instantiate(fourthPoint, new Vector2(playerFourDeathX, playerFourDeathY), Quaternion.identity);
			
			killCount++;
			
			if (currentState == 5 && !ending && optionSound)
				audio.PlayOneShot(sfxDeath, 1.0f);
			
			playerFourSpawnlings = true;
			
			Time.timeScale = deathSlowdown;
				
			if (!playerFourAI)
				humanPlayersDead++;
		}
	
		
		// After the second death, the clock drops to 15 if it was above that. For example, 22
		// becomes 15, while 10 stays at 10.
		if (killCount == 2 && timeLeft > 15) // SAVED ME!
			timeLeft = 15;
		
		// A third death ends the round. resetting ensures this happens once: a match shows results
		// after 1 s of scaled time, while other states reload through WaitAndLoad.
		if (killCount > 2) {
			timeTripled = false;
			if (!resetting) {
				if (currentState == 5) { // GAME SCREEN
					resetting = true;
					yield return new WaitForSeconds (1.0f);
					StartCoroutine("ShowResults");
				} else { // ATTRACT
					StartCoroutine("WaitAndLoad");
					overCurtain = false;
					resetting = true;
				}
			}
		}
		
		// Once every human is dead in a match, the rest plays out at double speed. Until
		// timeTripled is set, later frames can schedule this again, but repeated calls set the
		// same values.
		if (humanPlayersDead == humanPlayers && currentState == 5 && !resetting && !timeTripled) // TRIPLE TIME IF ALL HUMANS DEAD!
			Invoke ("TripleTime", 0.2f);
	}
	
	/// <summary>
	/// Skips the change if the scene is already ending or the game has left match state during the
	/// 0.2 s delay.
	/// </summary>
	public void TripleTime() {
		if (!ending && currentState == 5) {
			timeTripled = true;
			Time.timeScale = 2;
		}
	}
	
	/// <summary>
	/// Freezes the round for the results screen: it raises the flags other scripts read and makes
	/// every 2D rigidbody kinematic so physics stops moving them.
	/// </summary>
	public void ShowResults() {
		showResults = true;
		freeze = true;
		
		Rigidbody2D[] bodies = FindObjectsOfType(typeof(Rigidbody2D)) as Rigidbody2D[];
		foreach(Rigidbody2D body in bodies)
		{
		    body.isKinematic = true;
		}
	}
	
	#region Level Mods
	
	/// <summary>
	/// Spawns the balloon below the centre of the screen and switches the music from the game tune
	/// back to the title tune.
	/// </summary>
	public void Celebrate() {
		Instantiate(balloon, new Vector2(0, -2.5f), Quaternion.identity);
		celebration = true;
		playTitleTune = true;
		playGameTune = false;
	}
	
	#endregion
	
	#region Init Player Storage
	/// <summary>
	/// Allocates the shared position arrays (four entries) and kill arrays (ten entries) that other
	/// code indexes directly.
	/// </summary>
	public void Main() {
		playerPositionX = new float[4];
		playerPositionY = new float[4];
		
		playerOneKills = new int[10];
		playerTwoKills = new int[10];
		playerThreeKills = new int[10];
		playerFourKills = new int[10];
	}
	#endregion
}
