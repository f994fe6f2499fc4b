using System.Linq;
using UnityEngine;
using Xunit;

public class KnockoutTests : GameTest
{
	[Fact]
	public void AKnockoutSplitsTheDuckIntoBitsThatWrapAcrossTheEdges()
	{
		ToRound();
		GameLogic.modClusterDuck = false;
		Touch("YellowDuck/Head", "PurpleDuck");
		Engine.Frame();
		Bit[] bits = All<Bit>();
		Assert.Equal(4, bits.Length);

		Transform bit = bits[0].transform;
		bit.position = new Vector3(2.61f, 0);
		Engine.Frame();
		Assert.Equal(-2.59f, bit.position.x);
		Assert.InRange(bit.position.y, -2.1f, -1.9f);
	}
}
