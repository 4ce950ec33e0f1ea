/*
 * Drives the vehicle scripts through the simulated engine. Each test opens a stage by number and
 * builds or fetches objects. It then feeds input through Stage.Tap, Hold, Engine.Touches and
 * Engine.Release, and advances time with Engine.Frame, Frames or Seconds. Finally it asserts on
 * components, PlayerPrefs, the shown dialog and Time.timeScale. Several scripts keep state in
 * static fields, such as TimeController.controlltilt, carhit.enemy1dead and the checklistSelect
 * counts, which the tests set or read directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : GameTest
{
	/// <summary>
	/// Expects 300 motor torque from the gas pad, -300 once the gear pad shows the reverse sprite,
	/// 500 brake torque with no drive while braking, and 900 brake on a paused car.
	/// </summary>
	[Fact]
	public void PadsDriveBrakeAndPauseTheCar ()
	{
		// A desktop platform, so the pads are held here; the phone test below uses Android and
		// feeds touches instead.
		Application.platform = RuntimePlatform.WindowsEditor;
		Stage.Open (3);
		CarController car = Car ("car");
		Engine.Frame ();
		Hold (car.GasPad);
		// Only wheels 2 and 3 are checked here; the phone test, which sets fourwheeldrive to 1,
		// also expects torque on wheel 0.
		Assert.Equal (300, Torque (car, 2));
		Assert.Equal (300, Torque (car, 3));
		Engine.Release ();
		// Two frames pass after release before the torque is expected back at 0.
		Engine.Frames (2);
		Assert.Equal (0, Torque (car, 3));
		Stage.Tap (car.GearPad);
		Assert.Equal (car.gearReverse, car.GearPad.GetComponent<SpriteRenderer> ().sprite);
		Hold (car.GasPad);
		Assert.Equal (-300, Torque (car, 2));
		Engine.Release ();
		Engine.Frame ();
		Hold (car.BreakPad);
		Assert.Equal (500, Brake (car, 0));
		Assert.Equal (500, Brake (car, 3));
		Assert.Equal (0, Torque (car, 2));
		Engine.Release ();
		Engine.Frames (2);
		Assert.Equal (0, Brake (car, 0));
		// The inner camera starts inactive, so the two taps show it toggling on and then off.
		car.inerCam.SetActive (false);
		Stage.Tap (car.cameraS);
		Assert.True (car.inerCam.activeSelf);
		Stage.Tap (car.cameraS);
		Assert.False (car.inerCam.activeSelf);
		car.Pause (true);
		// The pause brake of 900 is larger than the 500 the brake pad gives.
		Assert.Equal (900, Brake (car, 1));
	}

	/// <summary>
	/// Touches are aimed at each pad's screen point in the Began phase, as a phone would report
	/// them.
	/// </summary>
	[Fact]
	public void TouchesDriveAndBrakeTheCarOnAPhone ()
	{
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt ("fourwheeldrive", 1);
		Stage.Open (3);
		CarController car = Car ("car");
		Engine.Frame ();
		Engine.Touches (new Touch { position = ScreenPoint (car.GasPad), phase = TouchPhase.Began });
		Engine.Frames (2);
		Assert.Equal (300, Torque (car, 3));
		Assert.Equal (300, Torque (car, 0));
		// Touching the brake pad is expected to cut drive torque on wheel 0 while braking wheel 2
		// with 500.
		Engine.Touches (new Touch { position = ScreenPoint (car.BreakPad), phase = TouchPhase.Began });
		Engine.Frame ();
		Assert.Equal (500, Brake (car, 2));
		Assert.Equal (0, Torque (car, 0));
		// With no touches left, one frame is enough for both brake and torque to read 0.
		Engine.Touches ();
		Engine.Frame ();
		Assert.Equal (0, Brake (car, 2));
		Assert.Equal (0, Torque (car, 3));
	}

	/// <summary>
	/// Tilt and the right button each set the steer angle of front wheels 0 and 1, compared to
	/// three decimal places.
	/// </summary>
	[Fact]
	public void SteeringFollowsTiltAndButtons ()
	{
		Stage.Open (3);
		CarController car = Car ("car");
		Rotation steering = Stage.Add<Rotation> (car.gameObject);
		TimeController.controlltilt = true;
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Engine.Frames (2);
		// A sideways tilt of 0.5 gives 7.5 degrees, half of the 15 degrees that holding the right
		// button gives below.
		Assert.Equal (7.5f, car.wheels [0].GetComponent<WheelCollider> ().steerAngle, 3);
		Assert.Equal (7.5f, car.wheels [1].GetComponent<WheelCollider> ().steerAngle, 3);
		TimeController.controlltilt = false;
		TimeController.controllbutton = true;
		Hold (steering.right);
		Engine.Frame ();
		Assert.Equal (15, car.wheels [0].GetComponent<WheelCollider> ().steerAngle, 3);
		Engine.Release ();
		Engine.Frames (2);
		// Releasing the button returns the angle to 0 within two frames.
		Assert.Equal (0, car.wheels [0].GetComponent<WheelCollider> ().steerAngle, 3);
		// The flag is static, so it is cleared here before the test ends.
		TimeController.controllbutton = false;
	}

	/// <summary>
	/// The swap keeps position in both directions: the car appears one unit above the robot, and
	/// the robot returns exactly where the car stood.
	/// </summary>
	[Fact]
	public void ConversionSwapsRobotAndCar ()
	{
		Stage.Open (3);
		conversion swap = Stage.Add<conversion> (Stage.Obj ("conversion", 0, 0, 0));
		Engine.Frame ();
		swap.robo1.transform.position = new Vector3 (2, 0, 5);
		swap.f_carbtn ();
		Assert.True (swap.car1.activeSelf && swap.carCamera.activeSelf && swap.kmh.activeSelf);
		Assert.False (swap.robo1.activeSelf || swap.joystick1.activeSelf || swap.punchbtn1.activeSelf);
		// The robot stood at (2, 0, 5), so the car is expected at (2, 1, 5).
		Assert.Equal (new Vector3 (2, 1, 5), swap.car1.transform.position);
		Assert.True (swap.race.GetComponent<Image> ().enabled);
		Assert.False (Stage.camera.enabled);
		swap.car1.transform.position = new Vector3 (4, 1, 8);
		swap.f_rebootbtn ();
		// The reverse swap adds no height: the car at (4, 1, 8) gives the robot (4, 1, 8).
		Assert.Equal (new Vector3 (4, 1, 8), swap.robo1.transform.position);
		Assert.True (swap.robo1.activeSelf && swap.joystick1.activeSelf && swap.kickbtn1.activeSelf);
		Assert.False (swap.car1.activeSelf || swap.carCamera.activeSelf);
		Assert.True (Stage.camera.enabled);
	}

	/// <summary>
	/// A car carrying carhit that reaches the zombie is expected to kill it: the static flag is
	/// set, its scripts and colliders are disabled, the new material lands on a child and the death
	/// clip plays.
	/// </summary>
	[Fact]
	public void CarHittingTheZombieLeavesItDead ()
	{
		Stage.Open (3);
		attacking zombie = Stage.Enemy<attacking> (0, 5);
		zombie.gameObject.AddComponent<CharacterController> ();
		// Gives the zombie three children with renderers: index 0 must already exist, and a new
		// part is parented before indices 1 and 2 are read.
		for (int i = 0; i < 3; i++) {
			if (i > 0)
				new GameObject ("part").transform.parent = zombie.transform;
			zombie.transform.GetChild (i).gameObject.AddComponent<Renderer> ();
		}
		GameObject car = Stage.Obj ("car", 0, 0, 0);
		car.AddComponent<BoxCollider> ();
		car.AddComponent<Rigidbody> ();
		carhit hit = car.AddComponent<carhit> ();
		hit.Enemy1 = zombie.gameObject;
		Stage.Fill (hit);
		Engine.Frame ();
		// Half a unit short of the zombie, which was placed at z 5.
		car.transform.position = new Vector3 (0, 0, 4.5f);
		Engine.Frame ();
		Assert.True (carhit.enemy1dead);
		Assert.False (zombie.enabled || zombie.GetComponent<CharterScript> ().enabled);
		Assert.False (zombie.GetComponent<BoxCollider> ().enabled || zombie.GetComponent<CharacterController> ().enabled);
		Assert.Equal (hit.theNewMaterial, zombie.transform.GetChild (2).GetComponent<Renderer> ().material);
		Assert.Equal ("death", zombie.GetComponent<Animation> ().lastPlayed);
	}

	/// <summary>
	/// Touching the destination pays 100 only once, then a fail-tagged object brings the failed
	/// dialog.
	/// </summary>
	[Fact]
	public void DestinationPaysOnceAndFailObjectsFail ()
	{
		Stage.Open (3);
		Stage.Dialogs ();
		PlayerPrefs.SetInt ("myCash", 500);
		GameObject player = Stage.Obj ("player", 0, 0, 0);
		player.AddComponent<CharacterController> ();
		CollisionDetection detect = Stage.Add<CollisionDetection> (player);
		Stage.Obj ("destination", 0, 0, 0.5f).AddComponent<BoxCollider> ();
		Engine.Frames (3);
		// Three frames of contact still give only 500 + 100 = 600, and the cash text shows the
		// same figure.
		Assert.Equal (600, PlayerPrefs.GetInt ("myCash"));
		Assert.Equal ("600", detect.tmCash.text);
		Assert.Equal ("successDialog", Stage.Dialog ());
		Assert.False (detect.controls.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Stage.Get ("successDialog").SetActive (false);
		// A wall on the other side of the player, tagged fail, gives the failed dialog after one
		// frame.
		GameObject wall = Stage.Obj ("wall", 0, 0, -0.5f);
		wall.tag = "fail";
		wall.AddComponent<BoxCollider> ();
		Engine.Frame ();
		Assert.Equal ("failedDialog", Stage.Dialog ());
	}

	/// <summary>
	/// Pizza taps are counted by size, the cash-counter tap brings the sedan in, and the balance
	/// depends on the stage.
	/// </summary>
	[Fact]
	public void PizzaChecklistCountsAndTheCashCounterBringsTheSedan ()
	{
		Stage.Open (8);
		checklistSelect list = Stage.Add<checklistSelect> (Stage.Obj ("checklist", 0, 0, 0));
		foreach (string tag in new[] { "pizza1", "pizza2", "pizza3", "gotocashcounter" })
			Stage.Get (tag).tag = tag;
		list.carsedan.SetActive (false);
		list.canvas.SetActive (false);
		Engine.Frame ();
		// On stage 8 the balance reads 500 without this test setting it first, while on stage 9
		// below a preset 300 is left alone.
		Assert.Equal (500, PlayerPrefs.GetInt ("myCash"));
		Assert.Equal ("500", list.cbalance.text);
		Stage.Tap (Stage.Get ("pizza1"));
		Stage.Tap (Stage.Get ("pizza1"));
		Stage.Tap (Stage.Get ("pizza3"));
		// Two taps on pizza1 and one on pizza3 give small 2, medium 0 and large 1.
		Assert.Equal (2, checklistSelect.countsmallpiza);
		Assert.Equal (0, checklistSelect.countMediumpiza);
		Assert.Equal (1, checklistSelect.countlargepiza);
		Stage.Tap (Stage.Get ("gotocashcounter"));
		Assert.True (list.carsedan.activeSelf && list.canvas.activeSelf);
		// The sedan starts kinematic and is expected to be released within one second.
		Assert.True (list.carsedan.GetComponent<Rigidbody> ().isKinematic);
		Engine.Seconds (1);
		Assert.False (list.carsedan.GetComponent<Rigidbody> ().isKinematic);

		PlayerPrefs.SetInt ("myCash", 300);
		Stage.Open (9);
		Stage.Add<checklistSelect> (Stage.Obj ("checklist", 0, 0, 0));
		Engine.Frame ();
		Assert.Equal (300, PlayerPrefs.GetInt ("myCash"));
	}

	/// <summary>
	/// Boarding happens when the player meets the car trigger, and each parking trigger ends the
	/// level after its own wait.
	/// </summary>
	[Fact]
	public void PlayerBoardsTheCarAndTheDeliveryEndsTheLevel ()
	{
		Stage.Open (8);
		Stage.Dialogs ();
		GameObject player = Stage.Obj ("player", 0, 0, 0);
		player.AddComponent<CharacterController> ();
		player.AddComponent<Animation> ();
		maincharacter walker = Stage.Add<maincharacter> (player);
		// Gas image and car controls start hidden, so boarding is seen as them turning on.
		walker.gas.GetComponent<Image> ().enabled = false;
		walker.carcontrol.SetActive (false);
		GameObject box = Stage.Obj ("Cubecollidecar", 0, 0, 0);
		box.AddComponent<BoxCollider> ().isTrigger = true;
		Engine.Frame ();
		Assert.Equal (1, maincharacter.count);
		Assert.False (box.GetComponent<BoxCollider> ().enabled || walker.joystick.activeSelf || walker.character.activeSelf);
		Assert.True (walker.carcontrol.activeSelf && walker.gas.GetComponent<Image> ().enabled);

		foreach (string parking in new[] { "Parkingpizadelivery", "Parkingpizadelivery2" }) {
			// The previous spot left time stopped and its success dialog shown, so both are reset
			// first.
			Time.timeScale = 1;
			Stage.Get ("successDialog").SetActive (false);
			GameObject stop = Stage.Obj (parking, 0, 0, 0);
			stop.AddComponent<BoxCollider> ().isTrigger = true;
			// The checks fall 0.1 seconds before and after each wait: the second spot shows
			// nothing at 10.1 seconds and success at 10.3.
			float wait = parking == "Parkingpizadelivery" ? 3 : 10.2f;
			Engine.Seconds (wait - 0.1f);
			Assert.Equal ("none", Stage.Dialog ());
			Engine.Seconds (0.2f);
			Assert.Equal ("successDialog", Stage.Dialog ());
			Assert.Equal (0, Time.timeScale);
			// Deactivated before the next spot is tried.
			stop.SetActive (false);
		}
	}

	/// <summary>
	/// The second of two scoops hands the drive from the excavators to the dumper.
	/// </summary>
	[Fact]
	public void ScoopsFillTheDumperThenTheDriveChanges ()
	{
		Stage.Open (3);
		Stage.camera.gameObject.AddComponent<AudioListener> ();
		VehicleController vehicles = Stage.camera.gameObject.AddComponent<VehicleController> ();
		CarController dumper = Car ("dumper");
		dumper.enabled = false;
		dumper.gameObject.AddComponent<Rotation> ();
		dumper.GetComponent<Rigidbody> ().isKinematic = true;
		vehicles.dumper = dumper.gameObject;
		vehicles.exc = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			vehicles.exc [i] = Stage.Obj ("excavator" + i, 0, 0, 30);
			vehicles.exc [i].AddComponent<CarController> ().enabled = false;
			vehicles.exc [i].AddComponent<Rotation> ();
		}
		Stage.Fill (vehicles);
		GameObject digger = Stage.Obj ("digger", 0, 0, 40);
		// The scoop clip lasts 1 second, which matches each one-second wait after a tap below.
		digger.AddComponent<Animation> () ["Take 001"].length = 1;
		excavatormovement scoop = Stage.Add<excavatormovement> (digger);
		scoop.dumperArrow.SetActive (false);
		Engine.Frame ();
		// Set after the first frame, so two scoops are needed.
		scoop.howManyTimesPick = 2;
		Stage.Tap (scoop.joystick);
		Engine.Seconds (1);
		// After the first scoop only the fill-again text shows; the dumper arrow appears after the
		// second.
		Assert.True (scoop.fillAgainTextMesh.activeSelf);
		Assert.False (scoop.dumperArrow.activeSelf);
		Stage.Tap (scoop.joystick);
		Engine.Seconds (1);
		Assert.True (scoop.dumperArrow.activeSelf);
		Assert.False (scoop.joystick.activeSelf);
		Assert.True (dumper.enabled && dumper.GetComponent<Rotation> ().enabled);
		Assert.False (dumper.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (vehicles.exc [1].GetComponent<CarController> ().enabled || vehicles.exc [1].GetComponent<Rotation> ().enabled);
		Assert.True (vehicles.exc [0].GetComponent<Rotation> ().enabled);
	}

	/// <summary>
	/// Tapping the icon shows the inner camera with the cam2 sprite, and tapping again hides it and
	/// restores the sprite the icon had.
	/// </summary>
	[Fact]
	public void CameraIconTogglesTheInnerCamera ()
	{
		Stage.Open (3);
		GameObject inner = Stage.Obj ("inner", 0, 0, 50);
		inner.tag = "innerCamera";
		inner.SetActive (false);
		GameObject icon = Stage.Get ("icon");
		Sprite off = icon.GetComponent<SpriteRenderer> ().sprite = new Sprite ();
		CameraSwitchScript toggle = icon.AddComponent<CameraSwitchScript> ();
		toggle.InsideCamera = inner;
		Stage.Fill (toggle);
		Engine.Frame ();
		Stage.Tap (icon);
		Assert.True (inner.activeSelf);
		Assert.Equal (toggle.cam2, icon.GetComponent<SpriteRenderer> ().sprite);
		Stage.Tap (icon);
		Assert.False (inner.activeSelf);
		Assert.Equal (off, icon.GetComponent<SpriteRenderer> ().sprite);
	}
}
