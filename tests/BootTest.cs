/*
 * Checks the intro in two ways. With only GameLogic present, it checks the timed move to the menu
 * in one of four levels. With the full level built, it checks the logo, title tune and curtain in
 * turn.
 */
using UnityEngine;
using Xunit;

public class BootTest : GameTest
{
	[Fact]
	public void IntroMovesToTheMenuInARandomLevelAndReleasesHold()
	{
		// No level builder is set in this test, so the load after the intro builds nothing and
		// only GameLogic's state is checked.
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

	[Fact]
	public void IntroShowsTheDevLogoThenTheRegularLogoWithTheTitleTuneAndTheCurtainOpens()
	{
		Level.Start();
		Engine.Run(1.4f);
		Assert.Equal("logoDev", Sprite("Logo"));
		Engine.Run(0.2f);
		Assert.False(Shown("Logo"));
		Assert.DoesNotContain("music: titleSong", Printed());

		Engine.Run(0.5f);
		Assert.Equal("logoRegular", Sprite("Logo"));
		Assert.True(Shown("Logo"));
		Assert.Contains("music: titleSong", Printed());

		Engine.Run(1.5f);
		Assert.Equal(1, GameLogic.currentState);
		Assert.True(GameObject.Find("Curtain").transform.position.y <= -5);
	}
}
