/*
 * Checks three small behaviours: pinch zoom and one-finger drag through MovingCube, FireLayer
 * logging the object under a click, and HealthBarPositionSet keeping a bar upright above its body.
 * Finger builds a moved touch so each frame sees both position and delta.
 */
using UnityEngine;
using Xunit;

public class OtherTests
{
	static Touch Finger(float x, float y, float dx, float dy)
	{
		return new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved };
	}

	[Fact]
	public void PinchZoomsTheCameraAndOneFingerDragsTheCube()
	{
		Host.Open("BoosterShop");
		GameObject cube = Scenes.Obj("cube");
		cube.AddComponent<MovingCube>();
		UnityPlayer.Touches(Finger(640, 560, 0, 0));
		UnityPlayer.Frame();
		Assert.Equal(Vector3.zero, cube.transform.localPosition);
		for (int i = 0; i < 100; i++)
		{
			UnityPlayer.Touches(Finger(440 - i * 2, 360, -100, 0), Finger(840 + i * 2, 360, 100, 0));
			UnityPlayer.Frame();
		}
		Assert.Equal(4f, Camera.main.orthographicSize, 3);
		UnityPlayer.Touches(Finger(1200, 700, 5, 5));
		UnityPlayer.Frame();
		Assert.Equal(1.6f, cube.transform.localPosition.x, 3);
		Assert.Equal(1f, cube.transform.localPosition.y, 3);
		UnityPlayer.Touches(Finger(600, 330, -5, -5));
		UnityPlayer.Frame();
		Vector3 lowerLeft = cube.transform.localPosition;
		Assert.True(lowerLeft.y < 0 && lowerLeft.x < 0 && -lowerLeft.x <= -1.6f * lowerLeft.y);
		UnityPlayer.Touches(Finger(640, 560, 0, 0), Finger(700, 560, -50, 0));
		UnityPlayer.Frame();
		Assert.True(Camera.main.orthographicSize > 4f);
	}

	[Fact]
	public void ClickLogsTheObjectUnderIt()
	{
		Play.Level(1, 1);
		Scenes.Obj("fire").AddComponent<FireLayer>();
		GameObject pedal = GameObject.Find("forward");
		Scenes.Tap(pedal);
		Assert.True(Host.Logged("Target Name: forward"));
		UnityPlayer.MouseDown(new Vector2(640, 700));
		UnityPlayer.Frame();
		Assert.Equal(1, System.Linq.Enumerable.Count(UnityPlayer.Log, line => line.StartsWith("Target Name")));
	}

	[Theory]
	[InlineData("Normal_StickMan", 0.5f)]
	[InlineData("Tall_StickMan", 0.5f)]
	[InlineData("Big_StickMan", 0.75f)]
	[InlineData("Hulk_StickMan", 0.7f)]
	[InlineData("car", 1f)]
	public void HealthBarsFollowTheirFigureLevelAtTheHeightOfItsKind(string kind, float above)
	{
		Play.Level(1, 1);
		GameObject root = Scenes.Obj("figure", null, kind);
		GameObject body = Scenes.Obj("body", root, null, 3, 1);
		GameObject bar = Scenes.Obj("health_bar", body);
		bar.AddComponent<RectTransform>();
		bar.AddComponent<HealthBarPositionSet>();
		UnityPlayer.Frame();
		body.transform.position = new Vector3(8, 2, 0);
		body.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 40));
		UnityPlayer.Frame();
		Assert.Equal(new Vector3(8, 2 + above, 0), bar.transform.position);
		Assert.Equal(0f, bar.transform.rotation.eulerAngles.z, 3);
	}
}
