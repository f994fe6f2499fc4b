/*
 * Walks the tutorial's ready step into the first round, then checks that an AI player can be taken
 * over by a button press only while the first round lasts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	[Fact]
	public void EachHumanReadiesWithAHopThenProceedCountsDownIntoARound()
	{
		ToTutorial();
		Printed();
		// Each human readies with its own key and hops, playing one jump sound; green is not
		// readied and so gets no check mark.
		Tap("Left");
		Engine.Run(0.25f);
		Tap("Q");
		Engine.Run(0.1f);
		Assert.Equal(2, GameLogic.playersReady);
		Assert.Equal(new[] { "sound: sfxJump", "sound: sfxJump" }, Printed());
		Assert.Equal("sprCheck", Sprite("YellowDuck/ReadyCheck"));
		Assert.Equal("sprCheck", Sprite("PurpleDuck/ReadyCheck"));
		Assert.Null(GameObject.Find("GreenDuck/ReadyCheck"));

		Tap("Jump");
		// Within 2.3 seconds the next level is loaded and three beeps are counted while play is
		// still held; 0.3 seconds later hold lifts and Go shows.
		Engine.Run(2.3f);
		Assert.NotEqual("Tutorial", Application.loadedLevelName);
		Assert.True(GameLogic.hold);
		Assert.Equal(3, Printed().Count(line => line == "sound: beep"));

		Engine.Run(0.3f);
		Assert.False(GameLogic.hold);
		Assert.Equal("spriteGo", Sprite("Ready Go"));
		Assert.True(Shown("Ready Go"));
		Engine.Run(1);
		Assert.Equal(29, GameLogic.timeLeft);
		Assert.True(GameObject.Find("Curtain").transform.position.y <= -5);
		Assert.True(GameLogic.playerThreeAI && GameLogic.playerFourAI);
	}

	[Fact]
	public void AnAIPlayersButtonCountsOnlyInTheFirstRound()
	{
		ToRound();
		Tap("C");
		Assert.True(GameLogic.playerThreeAI);

		Send("Button AltBack TK2D", "OnRelease");
		Engine.Run(3);
		Send("Button 1P TK2D", "OnRelease");
		Engine.Run(3);
		Assert.True(GameLogic.firstRound);
		// A fresh one-player game starts back in the first round, where C takes player three off
		// AI.
		Tap("C");
		Assert.False(GameLogic.playerThreeAI);
	}
}
