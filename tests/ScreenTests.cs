using System.Reflection;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest {
	static void AssertNear (Vector3 expected, Vector3 actual) {
		Assert.Equal(new[] { expected.x, expected.y, expected.z }, new[] { actual.x, actual.y, actual.z }, (a, b) => System.Math.Abs(a - b) < 1e-4);
	}

	[Fact]
	public void ChaseCameraSitsBehindAndAboveItsTargetAndTurnsByModifyAngle () {
		Transform target = new GameObject("Car").transform;
		target.position = new Vector3(10, 0, 0);
		target.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		TrackBuildRCamera camera = new GameObject("Camera").AddComponent<TrackBuildRCamera>();
		// target and modifyAngle are non-public, so they are set by reflection. Renaming either
		// field breaks this test.
		typeof(TrackBuildRCamera).GetField("target", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(camera, target);
		Run(0.25f);
		// Target at (10,0,0) faces +x, so the camera sits 4.5 behind and 2 above at (5.5,2,0) and
		// looks at it along (4.5,-2,0).
		AssertNear(new Vector3(5.5f, 2, 0), camera.transform.position);
		AssertNear(new Vector3(4.5f, -2, 0).normalized, camera.transform.forward);
		typeof(TrackBuildRCamera).GetField("modifyAngle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(camera, new Vector3(0, 180, 0));
		Run(0.25f);
		AssertNear(new Vector3(-4.5f, 2, 0).normalized, camera.transform.forward);
	}

	[Fact]
	public void TextureScalesToItsShareOfTheScreenOrToATenthWithoutOne () {
		Screen.width = 800;
		Screen.height = 400;
		GameObject pedal = new GameObject("Pedal");
		pedal.AddComponent<GUITexture>().texture = new Texture2D(200, 100) { name = "pedal" };
		pedal.AddComponent<GUIAspectRatioScale>().sizePercent = 10;
		GUIAspectRatioScale byHeight = new GameObject("Logo").AddComponent<GUIAspectRatioScale>();
		byHeight.gameObject.AddComponent<GUITexture>().texture = new Texture2D(200, 100) { name = "logo" };
		byHeight.sizeBy = SizeBy.Height;
		byHeight.sizePercent = 10;
		GameObject blank = new GameObject("Blank");
		blank.AddComponent<GUITexture>().texture = new Texture2D(200, 100);
		blank.AddComponent<GUIAspectRatioScale>().sizePercent = 10;
		Run(0.25f);
		// 10% of the 800 width is 80 px. A 200x100 texture is then 40 px tall, a tenth of the 400
		// height.
		AssertNear(new Vector3(0.1f, 0.1f, 1), pedal.transform.localScale);
		AssertNear(new Vector3(0.2f, 0.2f, 1), byHeight.transform.localScale);
		// A texture with no name gets a different scale, (0.1, 0.2), from the named one of the
		// same size.
		AssertNear(new Vector3(0.1f, 0.2f, 1), blank.transform.localScale);
	}

	[Fact]
	public void FontSizeFollowsTheScreenHeight () {
		Screen.height = 960;
		GameObject label = new GameObject("Label");
		label.AddComponent<GUIText>().fontSize = 20;
		label.AddComponent<GUITextResize>();
		// Checked straight after AddComponent with no frame run: at a 960-high screen, 20 becomes
		// 40.
		Assert.Equal(40, label.guiText.fontSize);
	}

	[Fact]
	public void OnlyTheFirstGlobalObjectSurvivesSceneLoads () {
		GlobalObject first = new GameObject("Global").AddComponent<GlobalObject>();
		GameObject copy = new GameObject("Global");
		copy.AddComponent<GlobalObject>();
		// The second GlobalObject is destroyed as soon as it is added, so the Unity object test
		// reads false.
		Assert.False(copy);
		Application.LoadLevel("preview");
		Assert.True(first);
		// The first one survives the scene load and stays the Instance.
		Assert.Same(first, GlobalObject.Instance);
	}
}
