/*
 * Checks how per-round modifiers are drawn and shown: the draw itself on a bare GameLogic, the
 * three-line intro panel, and the in-play effects of wobble and block-shaped debris. IntroLines
 * reads each intro line as its sprite name, or "hidden" when that line is not shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModifierTests : GameTest
{
	static string[] IntroLines()
	{
		return new[] { 1, 2, 3 }.Select(i => Shown("Level Intro/Modifier" + i) ? Sprite("Level Intro/Modifier" + i) : "hidden").ToArray();
	}

	[Fact]
	public void ALaterRoundNamesItsModifiersWobblesAndBreaksDucksIntoEightBlockBits()
	{
		ToTutorial();
		Tap("Left");
		Tap("Q");
		// A fixed seed makes the modifier draw repeatable, and this seed yields all three
		// modifiers.
		Random.seed = 4;
		Tap("Jump");
		Engine.Run(1);
		Assert.True(GameLogic.hold);
		Assert.Equal(3, GameLogic.thisLevelModifierCount);
		Assert.True(GameLogic.modWobbly && GameLogic.modDuckBlocks && GameLogic.modClusterDuck);
		Assert.Equal(-9.81f, Physics2D.gravity.y);
		Assert.Equal(new[] { "textClusterDuck", "textWeird", "textWobbly" }, IntroLines());

		Engine.Run(2);
		Assert.Null(GameObject.Find("Level Intro"));
		Assert.NotEqual(0, GameObject.Find("Level").transform.rotation.eulerAngles.z);
		Touch("GreenDuck/Head", "PurpleDuck");
		Engine.Run(0.05f);
		Bit[] bits = All<Bit>();
		// With cluster mode on, the knockout gives eight bits instead of the four seen with it
		// off.
		Assert.Equal(8, bits.Length);
		Assert.All(bits, bit => Assert.Equal("duckBlocks", bit.GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void ModifiersAreNoneInTheFirstRoundAndOtherwiseUpToThreeDistinctWithNormalGravity()
	{
		GameLogic logic = new GameObject("GameLogic").AddComponent<GameLogic>();
		// A leftover flag must be cleared even though the first round draws no modifiers.
		GameLogic.modWobbly = true;
		logic.NewLevelModifiers();
		Assert.Equal(0, GameLogic.thisLevelModifierCount);
		Assert.False(GameLogic.modWobbly);

		GameLogic.firstRound = false;
		HashSet<int> counts = new HashSet<int>();
		for (int i = 0; i < 40; i++)
		{
			// Gravity is skewed before each draw to show that the draw restores -9.81, and over 40
			// draws every count from 0 to 3 is expected to turn up.
			Physics2D.gravity = new Vector2(0, -7);
			logic.NewLevelModifiers();
			Assert.Equal(GameLogic.thisLevelModifierCount, new[] { GameLogic.modWobbly, GameLogic.modDuckBlocks, GameLogic.modClusterDuck }.Count(on => on));
			Assert.False(GameLogic.modBouncy || GameLogic.modLowGravity);
			Assert.Equal(-9.81f, Physics2D.gravity.y);
			counts.Add(GameLogic.thisLevelModifierCount);
		}
		Assert.Equal(new[] { 0, 1, 2, 3 }, counts.OrderBy(c => c));
	}

	[Fact]
	public void TheIntroPanelShowsTheStandardTextWithoutModifiersAndHidesUnusedLines()
	{
		Level.Build("Temple");
		Engine.Frame();
		Assert.Equal(new[] { "textStandard", "hidden", "hidden" }, IntroLines());

		Engine.Reset();
		GameLogic.thisLevelModifierCount = 2;
		GameLogic.modWobbly = GameLogic.modDuckBlocks = true;
		Level.Build("Temple");
		Engine.Frame();
		// Lines fill in a fixed order, with the duck-block text before the wobble text, and unused
		// lines stay hidden.
		Assert.Equal(new[] { "textWeird", "textWobbly", "hidden" }, IntroLines());
	}
}
