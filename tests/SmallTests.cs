/*
 * Checks small scene scripts. Each is placed on its own object, 60 frames are run, and positions,
 * rotations, audio and timed pizza-boy steps are checked. Further tests check viewport and Utils
 * scaling against a set screen size, and that wood fails the level only when it reaches a
 * ground-tagged object.
 */
using UnityEngine;
using Xunit;

public class SmallTests : GameTest
{
	/// <summary>
	/// Each object gets a BoxCollider and an AudioSource before its script.
	/// </summary>
	static T On<T> (string name, float x, float z) where T : MonoBehaviour, new()
	{
		GameObject g = Stage.Obj (name, x, 0, z);
		g.AddComponent<BoxCollider> ();
		g.AddComponent<AudioSource> ();
		return g.AddComponent<T> ();
	}

	/// <summary>
	/// Only the x and y of the quaternions are compared, to three places; z and w go unchecked.
	/// </summary>
	static void AssertTurned (Quaternion expected, Transform turned)
	{
		Assert.Equal (expected.x, turned.rotation.x, 3);
		Assert.Equal (expected.y, turned.rotation.y, 3);
	}

	[Fact]
	public void SmallScriptsRiseWalkTurnFollowPlayAndSwap ()
	{
		Stage.Open (3);
		Transform goal = Stage.Obj ("goal", 10, 0, 30).transform;
		On<DelItSelf> ("riser", 20, 0);
		On<enem> ("walker", 30, 0).Target = goal;
		On<targetflow> ("follower", 40, 0).target = goal;
		Stage.Fill (On<asdasdasd> ("rock", 0, 0));
		On<s> ("speaker", 50, 0);
		pizzaboy1 boy = On<pizzaboy1> ("pizzaboy", 60, 0);
		Stage.Fill (boy);
		// The waterfall is hidden first so that only the rock tap can show it again.
		Stage.Get ("waterfall").SetActive (false);
		foreach (string spinner in new[] { "cube", "excavator", "target", "tyre" })
			Stage.Obj (spinner, 70, 0, 0);
		Stage.Get ("cube").AddComponent<cuberotatecamera> ();
		Stage.Get ("excavator").AddComponent<rotationexcavator> ();
		Stage.Get ("target").AddComponent<targetrotate> ();
		Stage.Get ("tyre").AddComponent<tyrerotate> ();
		// Over 60 frames, the expected values average 0.1 units per frame of rise, and 0.8, 0.3
		// and 0.5 degrees per frame about y. The tyre turns 10 degrees per frame about x.
		Engine.Frames (60);
		Assert.Equal (6, Stage.Get ("riser").transform.localPosition.y, 3);
		Assert.Equal (1, Vector3.Distance (new Vector3 (30, 0, 0), Stage.Get ("walker").transform.position), 3);
		Assert.Equal (new Vector3 (10, 0, 30), Stage.Get ("follower").transform.position);
		Assert.True (Stage.Get ("speaker").GetComponent<AudioSource> ().isPlaying);
		AssertTurned (Quaternion.Euler (0, 48, 0), Stage.Get ("cube").transform);
		AssertTurned (Quaternion.Euler (0, 18, 0), Stage.Get ("excavator").transform);
		AssertTurned (Quaternion.Euler (0, 30, 0), Stage.Get ("target").transform);
		AssertTurned (Quaternion.Euler (600, 0, 0), Stage.Get ("tyre").transform);
		Stage.Tap (Stage.Get ("rock"));
		Assert.True (Stage.Get ("waterfall").activeSelf);

		// These times add to the 60 frames already run: the box shows at 9.6 s and is gone by 9.8
		// s.
		Engine.Seconds (9.6f);
		Assert.True (boy.pizzaboyBox.activeSelf);
		Engine.Seconds (0.2f);
		Assert.False (boy.pizzaboyBox.activeSelf);
		Assert.True (boy.pizza.activeSelf);
		Assert.Equal ("idlebaba", boy.animationBaba.GetComponent<Animation> ().lastPlayed);
		Engine.Seconds (10.7f);
		// A destroyed Unity object converts to false.
		Assert.False (boy.gameObject);
	}

	[Fact]
	public void ViewportAndUtilsScaleToTheScreen ()
	{
		Screen.width = 1000;
		Screen.height = 500;
		Stage.Open (3);
		Camera view = Stage.Obj ("viewport", 0, 0, -20).AddComponent<Camera> ();
		UIViewport port = view.gameObject.AddComponent<UIViewport> ();
		port.topLeft = Stage.Obj ("topLeft", 0, 0, 0).transform;
		// Screen corners (100, 400) and (300, 100) on 1000×500 give x 0.1, y 0.2, width 0.2 and
		// height 0.6.
		port.topLeft.position = Stage.camera.ScreenToWorldPoint (new Vector3 (100, 400, 10));
		port.bottomRight = Stage.Obj ("bottomRight", 0, 0, 0).transform;
		port.bottomRight.position = Stage.camera.ScreenToWorldPoint (new Vector3 (300, 100, 10));
		Engine.Frame ();
		Assert.Equal (new[] { 0.1f, 0.2f, 0.2f, 0.6f, 0.6f }, new[] { view.rect.x, view.rect.y, view.rect.width, view.rect.height, view.orthographicSize }, (a, b) => System.Math.Abs (a - b) < 1e-4);
		// 400→500 and 240→250 match the factors 1000/800 and 500/480.
		Assert.Equal (500, Utils.getX (400), 3);
		Assert.Equal (250, Utils.getY (240), 3);
	}

	[Fact]
	public void WoodFailsTheLevelOnlyOnTheGround ()
	{
		Stage.Open (3);
		Stage.Dialogs ();
		GameObject wood = Stage.Obj ("wood", 0, 0, 0);
		wood.AddComponent<BoxCollider> ();
		wood.AddComponent<Rigidbody> ();
		wood.AddComponent<woodcol> ();
		// Touching the rock shows no dialog after 1 s, so a non-ground contact does not fail.
		Stage.Obj ("rock", 0, 0, 0.9f).AddComponent<BoxCollider> ();
		Engine.Seconds (1);
		Assert.Equal ("none", Stage.Dialog ());
		GameObject ground = Stage.Obj ("ground", 0, -0.9f, 0);
		ground.tag = "ground";
		ground.AddComponent<BoxCollider> ();
		// The fail dialog is expected between 0.4 and 0.6 s after the ground appears, with time
		// stopped.
		Engine.Seconds (0.4f);
		Assert.Equal ("none", Stage.Dialog ());
		Engine.Seconds (0.2f);
		Assert.Equal ("failedDialog", Stage.Dialog ());
		Assert.Equal (0, Time.timeScale);
	}
}
