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
		Assert.NotEqual(0.5f, GameObject.Find("GreenDuck").transform.position.x);
	}
}
