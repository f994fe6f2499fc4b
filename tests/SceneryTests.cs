/*
 * Runs sixty frames of a round and records positions to check the scenery's motion. The background
 * moves opposite the camera at half its x, the clouds drift to larger x, the waterfall rises at
 * some step while staying at or above -2.8, and the portal's height keeps changing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
	[Fact]
	public void TheBackgroundFollowsTheCameraByHalfCloudsScrollTheWaterfallLoopsAndPortalsBob()
	{
		ToRound();
		Assert.Null(GameObject.Find("Curtains"));
		float cloudX = GameObject.Find("Clouds").transform.position.x;
		float[] waterfall = new float[60];
		float[] portal = new float[60];
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame();
			waterfall[i] = GameObject.Find("Waterfall").transform.position.y;
			portal[i] = GameObject.Find("Portal White").transform.position.y;
		}

		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Assert.NotEqual(0, camera.x);
		Assert.Equal(-camera.x / 2, GameObject.Find("Background").transform.position.x, 0.001f);
		Assert.True(GameObject.Find("Clouds").transform.position.x > cloudX);
		Assert.Contains(Enumerable.Range(1, 59), i => waterfall[i] > waterfall[i - 1]);
		Assert.All(waterfall, y => Assert.True(y >= -2.8f));
		Assert.True(portal.Distinct().Count() > 5);
	}
}
