/*
 * Plays rounds against the clock to check the countdown, the end-of-round freeze, and fast-forward
 * once the humans are out. RunUntilTimeLeft steps frames until timeLeft is at or below the given
 * value, then runs one frame more.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	static void RunUntilTimeLeft(int seconds)
	{
		while (GameLogic.timeLeft > seconds)
			Engine.Frame();
		Engine.Frame();
	}

	[Fact]
	public void TheClockDropsTo15AtTheSecondKnockoutCountsDownAndTheThirdFreezesTheRound()
	{
		ToRound();
		Touch("GreenDuck/Head", "PurpleDuck");
		Touch("BlueDuck/Head", "PurpleDuck");
		Engine.Frame();
		Assert.Equal(15, GameLogic.timeLeft);

		RunUntilTimeLeft(11);
		Assert.True(Shown("Comment"));
		Assert.Equal("pink", Sprite("SecondPoint(Clone)"));
		Printed();
		RunUntilTimeLeft(1);
		Assert.False(Shown("Comment"));
		Assert.Equal("zero", Sprite("YellowDuck/Timer"));
		Assert.True(Shown("YellowDuck/Timer"));
		// From 11 down to 1, twenty ticks are expected, which is two per second.
		Assert.Equal(20, Printed().Count(line => line == "sound: tick"));

		Touch("YellowDuck/Head", "PurpleDuck");
		// The freeze must come between 0.9 and 1.1 seconds after the third knockout, making every
		// body kinematic and greying the level.
		Engine.Run(0.9f);
		Assert.False(GameLogic.freeze);
		Engine.Run(0.2f);
		Assert.True(GameLogic.freeze);
		Assert.All(All<Rigidbody2D>(), body => Assert.True(body.isKinematic));
		Assert.Equal("grayscaleMaterial", Get<SpriteRenderer>("Level").material.name);
	}

	[Fact]
	public void AtZeroTheDucksGoWithoutMarkersAndTheClockStopsOnceTheRoundResets()
	{
		ToRound();
		RunUntilTimeLeft(0);
		Engine.Run(0.1f);
		Assert.Empty(All<DuckControl>());
		Assert.False(GameLogic.playerOneAlive || GameLogic.playerTwoAlive || GameLogic.playerThreeAlive || GameLogic.playerFourAlive);
		Assert.Empty(All<PointAwarded>());
		Assert.True(GameLogic.resetting);
		Engine.Run(2);
		Assert.Equal(0, GameLogic.timeLeft);
	}

	[Fact]
	public void TimeRunsDoubleAndFFWDBlinksOnlyOnceEveryHumanIsOut()
	{
		ToRound();
		Touch("YellowDuck/Head", "GreenDuck");
		Engine.Run(0.3f);
		Assert.False(GameLogic.timeTripled);

		Touch("PurpleDuck/Head", "GreenDuck");
		// Losing only yellow leaves time at normal speed; once purple is out as well, time runs at
		// scale 2.
		Engine.Run(0.3f);
		Assert.True(GameLogic.timeTripled);
		Assert.Equal(2, Time.timeScale);
		bool[] blink = Enumerable.Range(0, 40).Select(_ => { Engine.Frame(); return Shown("FFWD"); }).ToArray();
		Assert.Contains(true, blink);
		Assert.Contains(false, blink);
	}
}
