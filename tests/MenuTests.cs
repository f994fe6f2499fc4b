/*
 * Presses the title menu's buttons and advances the engine clock to check the state changes,
 * option toggles and attract loop that follow. Printed() lines stand in for sounds, music, level
 * loads and opened links, and a bare Printed() call drops the lines from before the step under
 * test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TwoPlayerButtonClosesTheCurtainAndTheFirstGameLoadsTheTutorial()
	{
		ToMenu();
		Send("Button 2P TK2D", "OnPress");
		Send("Button 2P TK2D", "OnRelease");
		Assert.Equal(2, GameLogic.humanPlayers);
		Assert.True(GameLogic.closeCurtains);
		Printed();

		// Three seconds lets the curtain close, and the title music must stop before the tutorial
		// loads.
		Engine.Run(3);
		Assert.Equal(5, GameLogic.currentState);
		Assert.Equal(new[] { "music stopped: titleSong", "level: Tutorial" }, Printed().Take(2));
	}

	[Fact]
	public void BackingOutOfAGameEndsIntoAttractAndBackReturnsToTheMenu()
	{
		ToRound();
		// A nonzero tally shows that leaving the game wipes the scores.
		GameLogic.playerOneKills[0] = 2;
		Send("Button AltBack TK2D", "OnRelease");
		Engine.Run(3);
		Assert.Equal(2, GameLogic.currentState);
		Assert.True(GameLogic.playerOneAI && GameLogic.playerTwoAI && GameLogic.playerThreeAI && GameLogic.playerFourAI);
		Assert.All(GameLogic.playerOneKills, kill => Assert.Equal(0, kill));
		Assert.Equal(0, GameLogic.humanPlayers);

		Send("Button Back TK2D", "OnRelease");
		Assert.Equal(1, GameLogic.currentState);
	}

	[Fact]
	public void AttractSlidesTheMenuAwayAndLoadsAnotherLevelTwoSecondsAfterThreeKnockouts()
	{
		ToMenu();
		// Sampling four times at 0.8-second steps must catch the prompt both shown and hidden.
		bool[] blink = Enumerable.Range(0, 4).Select(_ => { Engine.Run(0.8f); return Shown("Press Start"); }).ToArray();
		Assert.Contains(true, blink);
		Assert.Contains(false, blink);

		Send("Screen Touch", "OnMouseUp");
		Assert.Equal(2, GameLogic.currentState);
		Send("Button Back TK2D", "OnRelease");
		Send("Logo", "OnRelease");
		Assert.Equal(2, GameLogic.currentState);
		Engine.Run(1);
		Assert.Equal(0.4f, GameObject.Find("Logo").transform.position.y, 0.03f);
		Assert.Equal(0, GameObject.Find("Button 2P TK2D").transform.position.y, 0.03f);

		Touch("YellowDuck/Head", "PurpleDuck");
		Touch("GreenDuck/Head", "PurpleDuck");
		Touch("BlueDuck/Head", "PurpleDuck");
		Printed();
		// Nothing may load within 1.9 seconds of the third knockout, but exactly one level must
		// have loaded by 2.5 seconds, which pins the delay between those two times.
		Engine.Run(1.9f);
		Assert.DoesNotContain(Printed(), line => line.StartsWith("level:"));
		Engine.Run(0.6f);
		Assert.Single(Printed(), line => line.StartsWith("level:"));
		Assert.Equal(2, GameLogic.currentState);
	}

	[Fact]
	public void OptionSwitchesFlipTheOptionShowItAndBounce()
	{
		ToMenu();
		Printed();
		Send("Button Music TK2D", "SwitchMe");
		Assert.False(GameLogic.optionMusic);
		Assert.Equal("sprSwitchOff", Sprite("Button Music TK2D"));
		Assert.Contains("music stopped: titleSong", Printed());
		// 0.05 seconds after the switch it is mid-bounce, scaled above 1.
		Engine.Run(0.05f);
		Assert.True(GameObject.Find("Button Music TK2D").transform.localScale.x > 1);

		Send("Button Music TK2D", "SwitchMe");
		Assert.Equal("sprSwitchOn", Sprite("Button Music TK2D"));
		Assert.Contains("music: titleSong", Printed());

		Send("Button Sound TK2D", "SwitchMe");
		Send("Button AI TK2D", "SwitchMe");
		Assert.False(GameLogic.optionSound);
		Assert.False(GameLogic.optionAI);
		// With sound off, the logo press must print no sound.
		Send("Logo", "OnPress");
		Assert.DoesNotContain("sound: sfxLogo", Printed());
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		ToMenu();
		Printed();
		// Each link button prints one open line for its address, in the order pressed.
		Send("Button Twitter TK2D", "OpenLink");
		Send("Button Facebook TK2D", "OpenLink");
		Assert.Equal(new[] { "open: http://twitter.com/examplestudio", "open: http://www.facebook.com/examplestudio" }, Printed());
	}
}
