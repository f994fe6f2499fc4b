using UnityEngine;
using Xunit;

public class BootTest : GameTest
{
	[Fact]
	public void IntroMovesToTheMenuInARandomLevelAndReleasesHold()
	{
		GameObject logic = new GameObject("GameLogic");
		logic.AddComponent<AudioSource>();
		logic.AddComponent<GameLogic>();
		Assert.Equal(0, GameLogic.currentState);

		Engine.Run(3.1f);
		Assert.Equal(1, GameLogic.currentState);
		Assert.Contains(Application.loadedLevelName, new[] { "Temple", "Pelredex", "Original", "Waterfall" });
		Assert.True(GameLogic.hold);

		Engine.Run(0.2f);
		Assert.False(GameLogic.hold);
		Assert.Equal(30, GameLogic.timeLeft);
	}
}
