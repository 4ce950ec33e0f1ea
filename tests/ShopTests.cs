/*
 * Plays the supermarket levels: Shop builds the girl with her inactive trolley child, the shopper
 * and camera scripts, and four far-off triggers. Walk moves one trigger onto her and runs a frame.
 * The tests then advance time and check the static counters, item ranks, camera target and end
 * dialog.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	// The supermarket: the player with trollypick and her trolley, the aisles' triggers far off until
	// she walks into them, and the main camera following her.
	static trollypick Shop (int level)
	{
		Stage.Open (level);
		Stage.Dialogs ();
		GameObject girl = Stage.Obj ("girl", 0, 0, 0);
		girl.AddComponent<CharacterController> ();
		girl.AddComponent<Animation> ();
		GameObject trolley = new GameObject ("trolley");
		trolley.transform.parent = girl.transform;
		trolley.SetActive (false);
		// Because i++ runs inside the call, the triggers sit at x 100, 110, 120 and 130, clear of
		// the girl at the origin and of each other.
		int i = 0;
		foreach (string place in new[] { "trollylight", "girlpickfruit", "trollycashcounter", "cubecarcollide" })
			Stage.Obj (place, 100 + 10 * i++, 0, 0).AddComponent<BoxCollider> ().isTrigger = true;
		trollypick shopper = girl.AddComponent<trollypick> ();
		shopper.carcolllide = Stage.Get ("cubecarcollide");
		Stage.Fill (shopper);
		camerafollow follow = Stage.camera.gameObject.AddComponent<camerafollow> ();
		follow.player = girl.transform;
		// The close-up point at (0, 2, 2) becomes the camera target while fruit is picked.
		follow.closeup = Stage.Obj ("closeup", 0, 2, 2).transform;
		return shopper;
	}

	static void Walk (trollypick shopper, string place)
	{
		Stage.Get (place).transform.position = shopper.transform.position;
		Engine.Frame ();
	}

	[Fact]
	public void LevelFourTrolleyFruitAndCheckout ()
	{
		trollypick shopper = Shop (4);
		camerafollow follow = Stage.camera.GetComponent<camerafollow> ();
		// On level 4, the trolley light is expected to set counter 1 and parkingcounter 2, show
		// the trolley (child 0) and hide the light.
		Walk (shopper, "trollylight");
		Assert.Equal (1, trollypick.counter);
		Assert.Equal (2, heicalcollision.parkingcounter);
		Assert.True (shopper.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (shopper.trollylight.activeSelf);
		Walk (shopper, "girlpickfruit");
		Assert.Equal (follow.closeup, follow.target);
		Assert.False (shopper.moveturnjoystick.activeSelf);
		// At 3.1 s fruit rank 1 is hidden and milk rank 1 is shown. Four more seconds (7.1 s) hide
		// fruit rank 2 and return the camera and joystick.
		Engine.Seconds (3.1f);
		Assert.False (shopper.fruititem1rank.activeSelf);
		Assert.True (shopper.milkitem1rank.activeSelf);
		Engine.Seconds (4);
		Assert.False (shopper.fruititem2rank.activeSelf);
		Assert.Equal (shopper.transform, follow.target);
		Assert.True (shopper.moveturnjoystick.activeSelf);
		Walk (shopper, "trollycashcounter");
		// The dialog is expected between 8.9 and 9.1 s after checkout.
		Engine.Seconds (8.9f);
		Assert.Equal ("none", Stage.Dialog ());
		Engine.Seconds (0.2f);
		Assert.Equal ("successDialog", Stage.Dialog ());
		// The expected values are, in order, expense, current balance, total balance and level
		// bonus.
		Assert.Equal (new[] { "100", "500", "400", "800" }, new[] { shopper.expenseval.text, shopper.curentbalval.text, shopper.totalbalval.text, shopper.lvlbonusval.text });
	}

	[Fact]
	public void LevelFivePicksMilkAndLevelSixGoesBackToTheCar ()
	{
		// Level 5 is expected to do the reverse of level 4: milk rank 1 hidden and fruit rank 1
		// shown.
		trollypick shopper = Shop (5);
		Walk (shopper, "girlpickfruit");
		Engine.Seconds (3.1f);
		Assert.False (shopper.milkitem1rank.activeSelf);
		Assert.True (shopper.fruititem1rank.activeSelf);

		shopper = Shop (6);
		// The car trigger starts hidden, so it must be the checkout that reactivates it within 7.1
		// s.
		shopper.carcolllide.SetActive (false);
		Walk (shopper, "trollycashcounter");
		Assert.Equal (112, trollypick.counter);
		Engine.Seconds (7.1f);
		Assert.True (shopper.carcolllide.activeSelf);
		Walk (shopper, "cubecarcollide");
		Assert.Equal (113, trollypick.counter);
		Assert.True (shopper.carcamer.activeSelf);
		Assert.False (shopper.person.activeSelf || shopper.car.GetComponent<Rigidbody> ().isKinematic);
		Engine.Seconds (3);
		Assert.Equal ("none", Stage.Dialog ());
	}
}
