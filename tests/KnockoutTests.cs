/*
 * Drives whole rounds through the shared test harness to check what a touch on a duck's head does:
 * who is recorded as knocked out and by whom, the debris left behind, and which touches do not
 * count. Player numbers in the assertions line up with duck colours as yellow 1, purple 2, green 3
 * and blue 4.
 */
using UnityEngine;
using Xunit;

public class KnockoutTests : GameTest
{
	[Fact]
	public void AKnockoutSplitsTheDuckIntoBitsThatWrapAcrossTheEdgesAndMarksTheKnocker()
	{
		ToRound();
		// Turned off so the knockout gives the plain four-bit split rather than the cluster split
		// checked in ModifierTests.
		GameLogic.modClusterDuck = false;
		float cameraY = GameObject.Find("Main Camera").transform.position.y;
		Printed();
		Touch("YellowDuck/Head", "PurpleDuck");
		Engine.Run(0.05f);
		Assert.Null(GameObject.Find("YellowDuck"));
		Assert.Equal((1, 2), (GameLogic.firstKilled, GameLogic.firstKiller));
		Assert.Contains("sound: sfxDeath", Printed());
		Assert.Equal("pink", Sprite("FirstPoint(Clone)"));
		Assert.True(GameObject.Find("Main Camera").transform.position.y < cameraY);
		Bit[] bits = All<Bit>();
		Assert.Equal(4, bits.Length);
		Assert.All(bits, bit => Assert.Equal("YellowBit(Clone)", bit.name));

		Transform piece = bits[0].transform;
		// Moving a bit just past the right edge and running one frame wraps it across: 2.61 minus
		// 5.2 gives the expected -2.59.
		piece.position = new Vector3(2.61f, 0);
		Engine.Frame();
		Assert.Equal(-2.59f, piece.position.x);
		Assert.InRange(piece.position.y, -2.1f, -1.9f);
	}

	[Fact]
	public void ABlockStunsOnceForAQuarterSecondAndATrampolineThrowsWithoutAKnockout()
	{
		ToRound();
		Printed();
		for (int i = 0; i < 10; i++)
			Touch("BlueDuck/Head", "Block");
		Assert.Single(Printed(), line => line == "sound: wallHit");
		Assert.True(GameLogic.playerFourStunned);
		Engine.Run(0.1f);
		Assert.False(GameLogic.playerFourStunned);

		Touch("Up Trampoline", "GreenDuck");
		Touch("GreenDuck/Head", "Up Trampoline");
		Assert.True(Get<Rigidbody2D>("GreenDuck").velocity.y > 0);
		Assert.True(GameLogic.playerThreeAlive);
	}

	[Fact]
	public void KnockoutSlotsFillInOrderAndNeverRecordADuckTwice()
	{
		ToRound();
		GameObject yellowHead = GameObject.Find("YellowDuck/Head");
		// A duck's own body touching its head must not count, so the first slot stays 0.
		yellowHead.SendMessage("OnTriggerStay2D", Get<Collider2D>("YellowDuck"));
		Assert.Equal(0, GameLogic.firstKilled);
		yellowHead.SendMessage("OnTriggerStay2D", Get<Collider2D>("PurpleDuck"));
		// Green touching the already recorded yellow head adds nothing, so blue's loss to green
		// then takes the second slot and the third stays empty.
		yellowHead.SendMessage("OnTriggerStay2D", Get<Collider2D>("GreenDuck"));
		Engine.Frame();
		Touch("BlueDuck/Head", "GreenDuck");
		Assert.Equal((1, 2), (GameLogic.firstKilled, GameLogic.firstKiller));
		Assert.Equal((4, 3), (GameLogic.secondKilled, GameLogic.secondKiller));
		Assert.Equal(0, GameLogic.thirdKilled);
	}
}
