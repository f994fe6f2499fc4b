/*
 * Checks the results board that follows a round: each knocker gains the knocked duck's number in
 * its ten-slot tally, the board shows those slots in colour, and a full tally wins. Tests either
 * play out knockouts in a round or set the knock slots on GameLogic and call the Add*Point methods
 * directly, in award order. PurpleWins sets up a win by filling nine of purple's slots before
 * purple takes three knockouts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultsTests : GameTest
{
	/// <summary>Purple has nine points and knocks out the other three.</summary>
	static void PurpleWins()
	{
		ToRound();
		for (int i = 0; i < 9; i++)
			GameLogic.playerTwoKills[i] = 1;
		Touch("YellowDuck/Head", "PurpleDuck");
		Touch("GreenDuck/Head", "PurpleDuck");
		Touch("BlueDuck/Head", "PurpleDuck");
		Engine.Run(5);
	}

	[Fact]
	public void TheBoardGivesEachKnockerItsSlotsAndProceedStartsTheNextRoundKeepingThem()
	{
		ToRound();
		// Blue knocks out green, then purple knocks out yellow and blue, so blue's tally gets 3
		// and purple's gets 1 and then 4.
		Touch("GreenDuck/Head", "BlueDuck");
		Touch("YellowDuck/Head", "PurpleDuck");
		Touch("BlueDuck/Head", "PurpleDuck");
		Printed();
		Engine.Run(3);
		Assert.Equal(3, Printed().Count(line => line == "sound: sfxPoint"));
		Assert.Equal(new[] { 1, 4, 0 }, GameLogic.playerTwoKills.Take(3));
		Assert.Equal(new[] { 3, 0 }, GameLogic.playerFourKills.Take(2));
		Assert.True(GameObject.Find("Results").transform.position.y <= 0);
		Assert.Equal("pink", Sprite("Results/Result2/pt2"));
		Assert.False(Shown("Results/Result2/pt3"));
		Assert.Equal("blue", Sprite("Results/Result4/pt1"));
		Assert.Equal("duckJoy", Sprite("Result Duck Pink"));
		Assert.NotEqual("duckJoy", Sprite("Result Duck Yellow"));
		Assert.True(Shown("Button Proceed TK2D"));

		// Proceeding must load exactly one level, release hold and keep the tallies.
		Tap("Jump");
		Engine.Run(4);
		Assert.Single(Printed(), line => line.StartsWith("level:"));
		Assert.False(GameLogic.hold);
		Assert.Equal(new[] { 1, 4, 0 }, GameLogic.playerTwoKills.Take(3));
		Assert.Equal("pink", Sprite("Results/Result2/pt1"));
	}

	[Fact]
	public void AWinShowsTheTrophyARematchAndOneBalloonInTheWinnersColour()
	{
		PurpleWins();
		Assert.Equal(2, GameLogic.winner);
		Assert.True(Shown("Results/Result2/Win"));
		Assert.False(Shown("Results/Result1/Win"));
		// The rematch button takes the centre while proceed is moved off to x 10.
		Assert.Equal(0, GameObject.Find("Button Rematch TK2D").transform.position.x);
		Assert.Equal(10, GameObject.Find("Button Proceed TK2D").transform.position.x);
		string[] printed = Printed();
		Assert.Contains("music stopped: gameTune", printed);
		Assert.Contains("music: titleSong", printed);
		CelebrationBalloon[] balloons = All<CelebrationBalloon>();
		Assert.Single(balloons);
		Assert.Equal("pink", balloons[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.StartsWith("duckWin", Sprite("Result Duck Pink"));
		Assert.Equal("duckSad", Sprite("Result Duck Yellow"));

		// After a win, the next step goes to state 5 with every tally cleared.
		Tap("Jump");
		Engine.Run(4);
		Assert.Equal(5, GameLogic.currentState);
		Assert.False(GameLogic.hold);
		Assert.All(GameLogic.playerTwoKills, kill => Assert.Equal(0, kill));
	}

	[Fact]
	public void APointTakesTheFirstEmptySlotAndAFullTallyTakesNone()
	{
		Level.Start();
		Results results = Get<Results>("Results");
		GameLogic.playerOneKills[0] = 2;
		GameLogic.playerOneKills[2] = 3;
		GameLogic.firstKiller = 1;
		GameLogic.firstKilled = 4;
		for (int i = 0; i < 10; i++)
			GameLogic.playerThreeKills[i] = 1;
		GameLogic.secondKiller = 3;
		GameLogic.secondKilled = 2;
		Printed();

		// Player one's slots read 2, 0, 3, so the first empty one is index 1 and gets 4. Player
		// three has no empty slot, so the second point changes nothing and plays no sound.
		results.AddFirstPoint();
		results.AddSecondPoint();
		Assert.Equal(new[] { 2, 4, 3, 0 }, GameLogic.playerOneKills.Take(4));
		Assert.Equal(1, GameLogic.playerOnePoints);
		Assert.All(GameLogic.playerThreeKills, kill => Assert.Equal(1, kill));
		Assert.Equal(0, GameLogic.playerThreePoints);
		Assert.Single(Printed(), line => line == "sound: sfxPoint");
	}

	[Fact]
	public void TheFirstInAwardOrderToFillTheTenthSlotWinsAndIsOfferedARematch()
	{
		Level.Start();
		Results results = Get<Results>("Results");
		for (int i = 0; i < 9; i++)
			GameLogic.playerTwoKills[i] = GameLogic.playerThreeKills[i] = 1;
		GameLogic.firstKiller = 3;
		GameLogic.firstKilled = 1;
		GameLogic.secondKiller = 2;
		GameLogic.secondKilled = 4;

		// Green and purple both hold nine points, but green's point is awarded first, so green
		// fills the tenth slot and wins.
		results.AddFirstPoint();
		results.AddSecondPoint();
		results.AddThirdPoint();
		results.AddFourthPoint();
		Assert.Equal(3, GameLogic.winner);
		// After 1.5 seconds the board offers a rematch in place of proceeding.
		Engine.Run(1.5f);
		Assert.True(GameLogic.suggestRematch);
		Assert.False(GameLogic.resultsReadyToProceed);
	}

	[Fact]
	public void TheLegacyBoardAddsThreePointsAfterItsSlideAndClearsTheTalliesAfterAWin()
	{
		ToRound();
		for (int i = 0; i < 9; i++)
			GameLogic.playerTwoKills[i] = 1;
		Touch("GreenDuck/Head", "BlueDuck");
		Touch("BlueDuck/Head", "YellowDuck");
		Touch("YellowDuck/Head", "PurpleDuck");
		GameObject legacy = new GameObject("Old Results");
		legacy.AddComponent<AudioSource>();
		legacy.AddComponent<OldResults>();

		// After 1.3 seconds all three points are in and purple's tenth slot is filled, yet
		// playerTwoPoints stays 0 on this board.
		Engine.Run(1.3f);
		Assert.Equal((3, 4, 1), (GameLogic.playerFourKills[0], GameLogic.playerOneKills[0], GameLogic.playerTwoKills[9]));
		Assert.Equal(0, GameLogic.playerTwoPoints);

		// A further 3.5 seconds clears every tally and returns players one and two to AI.
		Engine.Run(3.5f);
		Assert.All(GameLogic.playerTwoKills.Concat(GameLogic.playerOneKills).Concat(GameLogic.playerFourKills), kill => Assert.Equal(0, kill));
		Assert.True(GameLogic.playerOneAI && GameLogic.playerTwoAI);
	}
}
