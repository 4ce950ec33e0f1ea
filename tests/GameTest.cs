using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Every test starts from a new launch: the stand-in's reset, no ad requests, and the game's
/// statics that no Start of the scene resets as they are at launch.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Engine.Reset ();
		AdNetwork.requests.Clear ();
		excavatorselectionscript.bus = 1;
		carhit.enemy1dead = false;
	}

	protected static Vector2 ScreenPoint (GameObject button)
	{
		Vector3 p = Stage.camera.WorldToScreenPoint (button.transform.position);
		return new Vector2 (p.x, p.y);
	}

	protected static void Hold (GameObject button)
	{
		Engine.Press (ScreenPoint (button));
		Engine.Frames (2);
	}

	// A drivable car: CarController on four wheel colliders, with its pads on the HUD.
	protected static CarController Car (string name)
	{
		GameObject car = Stage.Obj (name, 0, 0, 20);
		car.AddComponent<Rigidbody> ().mass = 1000;
		CarController drive = car.AddComponent<CarController> ();
		drive.wheels = new Transform[4];
		for (int i = 0; i < 4; i++) {
			drive.wheels [i] = new GameObject ("wheel" + i).transform;
			drive.wheels [i].gameObject.AddComponent<WheelCollider> ();
		}
		drive.frdisks = new[] { new GameObject ("disk0").transform, new GameObject ("disk1").transform };
		drive.enginePower = 500;
		Stage.Fill (drive);
		return drive;
	}

	protected static float Torque (CarController car, int wheel)
	{
		return car.wheels [wheel].GetComponent<WheelCollider> ().motorTorque;
	}

	protected static float Brake (CarController car, int wheel)
	{
		return car.wheels [wheel].GetComponent<WheelCollider> ().brakeTorque;
	}
}
