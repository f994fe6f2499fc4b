/*
 * Checks duck flight in the built level: steering a human duck, wrapping at the screen edges, and
 * how a tap changes the vertical speed.
 */
using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
	[Fact]
	public void HeldRightLiftsAndPushesTheHumanDuckFacingRightWhileAIDucksSteerThemselves()
	{
		ToRound();
		Rigidbody2D yellow = Get<Rigidbody2D>("YellowDuck");
		Tap("Left");
		Assert.Equal(-1, yellow.transform.localScale.x);
		float fallBefore = yellow.velocity.y;

		Engine.Press("Right");
		Engine.Run(0.25f);
		Assert.Equal(1, yellow.transform.localScale.x);
		Assert.True(yellow.velocity.y > fallBefore);
		Assert.True(yellow.velocity.x > 0);
		// GreenDuck started at x 0.5, so a different x shows that it moved on its own.
		Assert.NotEqual(0.5f, GameObject.Find("GreenDuck").transform.position.x);
	}

	[Fact]
	public void DucksWrapAtTheEdgesLeavingLeftTwoHigher()
	{
		ToTutorial();
		Rigidbody2D yellow = Get<Rigidbody2D>("YellowDuck");
		Rigidbody2D purple = Get<Rigidbody2D>("PurpleDuck");
		// Kinematic bodies skip the physics step, so gravity moves neither duck and only the
		// scripts change their positions.
		yellow.isKinematic = purple.isKinematic = true;
		yellow.transform.position = new Vector3(-2.65f, 0);
		purple.transform.position = new Vector3(0, -2.3f);
		Engine.Run(0.05f);
		// Yellow, placed past the left edge at -2.65, comes out near the right edge at 2.59.
		Assert.Equal(2.59f, yellow.transform.position.x);
		Assert.Equal(2, yellow.transform.position.y);
		Assert.Equal(2.2f, purple.transform.position.y);
	}

	[Fact]
	public void ATapTrimsTheVerticalSpeedTowardZero()
	{
		ToRound();
		Rigidbody2D yellow = Get<Rigidbody2D>("YellowDuck");
		yellow.isKinematic = true;
		yellow.velocity = new Vector2(0, -5);
		Engine.Press("Left");
		Engine.Run(0.05f);
		Assert.Equal(-2.75f, yellow.velocity.y);

		Engine.Release("Left");
		Engine.Run(0.05f);
		yellow.velocity = new Vector2(0, 1.5f);
		Engine.Press("Left");
		Engine.Run(0.05f);
		Assert.Equal(0, yellow.velocity.y);
	}
}
