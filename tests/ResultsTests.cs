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
	public void AWinBringsOneBalloonInTheWinnersColour()
	{
		PurpleWins();
		Assert.Equal(2, GameLogic.winner);
		CelebrationBalloon[] balloons = All<CelebrationBalloon>();
		Assert.Single(balloons);
		Assert.Equal("pink", balloons[0].GetComponent<SpriteRenderer>().sprite.name);
	}
}
