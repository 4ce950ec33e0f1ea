/*
 * Tests the fight on stage 3, opened with Stage.Fight. The stage camera carries the TimeController
 * and herohealth scripts. Scores and outcomes are kept in static fields of herohealth, heroattack
 * and DestroyThing, which the tests set and read directly. Enemies are placed along z by
 * Stage.Enemy, time is advanced in frames or seconds, and the shown dialog, Time.timeScale and
 * saved cash are checked.
 */
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	/// <summary>
	/// Returns the TimeController on the stage camera, which several tests drive.
	/// </summary>
	static TimeController Timer ()
	{
		return Stage.camera.GetComponent<TimeController> ();
	}

	/// <summary>
	/// The countdown shows 199 of 200 after one frame; a near-zero limit brings the times-up dialog
	/// once and saves the cash of 7.
	/// </summary>
	[Fact]
	public void TimerCountsDownAndTimesUpOnce ()
	{
		Stage.Fight (3);
		Engine.Frame ();
		Assert.Equal ("199 / 200", Timer ().timeTM.text);
		DestroyThing.cash = 7;
		Timer ().timeToCompleteLevel = 0.01f;
		Engine.Frames (2);
		Assert.Equal ("timesUpDialog", Stage.Dialog ());
		Assert.Equal (0, Time.timeScale);
		Stage.Get ("timesUpDialog").SetActive (false);
		// Once hidden, the dialog does not come back over two more frames.
		Engine.Frames (2);
		Assert.Equal ("none", Stage.Dialog ());
		Assert.Equal (7, PlayerPrefs.GetInt ("myCash3"));
	}

	[Fact]
	public void PauseSettingsAndControlStyles ()
	{
		// Settings reveals the three control styles, and picking steering sets only that static
		// flag and hides them all.
		Stage.Fight (3);
		TimeController timer = Timer ();
		GameObject[] styles = { timer.cartilt, timer.carsteer, timer.carbutton };
		foreach (GameObject style in styles)
			style.SetActive (false);
		Stage.Tap (timer.settings);
		Engine.Seconds (0.35f);
		Assert.All (styles, style => Assert.True (style.activeSelf));
		Stage.Tap (timer.carsteer);
		Assert.True (TimeController.controllsteer);
		Assert.False (TimeController.controlltilt || TimeController.controllbutton);
		Assert.All (styles, style => Assert.False (style.activeSelf));

		Stage.Tap (timer.buttonPaused);
		// Read right after the pause tap, so the next 2 seconds can be shown to leave the text
		// unchanged.
		string shown = timer.timeTM.text;
		Engine.Seconds (2);
		Assert.Equal ("pausedDialog", Stage.Dialog ());
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (shown, timer.timeTM.text);
		// The pause is also expected to request an ad.
		Assert.Contains ("Chartboost Default", AdNetwork.requests);
	}

	[Fact]
	public void ChosenRobotIsShownAndFollowedAndTheDiggerIconSwapsIn ()
	{
		// Set before the stage opens, so the stage starts with robot 2.
		excavatorselectionscript.bus = 2;
		Stage.Fight (3);
		TimeController timer = Timer ();
		GameObject[] robot = { timer.robo2, timer.joystick2, timer.robo2punch, timer.robo2kick };
		foreach (GameObject g in robot)
			g.SetActive (false);
		timer.pizzaboy.SetActive (false);
		timer.controls.SetActive (false);
		timer.diggerIcon.tag = "digger";
		Engine.Frame ();
		Assert.All (robot, g => Assert.True (g.activeSelf));
		Assert.False (timer.robo1.activeSelf);
		// The camera is expected 3 units above and 6 behind robot 2.
		Assert.Equal (timer.robo2.transform.position + new Vector3 (0, 3, -6), Stage.camera.transform.position);

		Stage.Tap (timer.diggerIcon);
		Assert.False (timer.diggerIcon.activeSelf);
		Assert.True (timer.pizzaboy.activeSelf && timer.controls.activeSelf);
		Assert.Equal (Stage.camera.GetComponent<camerafollow> ().digger, Stage.camera.GetComponent<camerafollow> ().target);
	}

	/// <summary>
	/// The success dialog waits for the 2-second fix clip: nothing shows at 1.9 seconds, and
	/// success shows at 2.1.
	/// </summary>
	[Fact]
	public void CraneFixCompletesTheLevelOnceItsAnimationHasPlayed ()
	{
		Stage.Fight (3);
		TimeController timer = Timer ();
		timer.fixAnim.GetComponent<Animation> ().clip = new AnimationClip { name = "fix", length = 2 };
		Stage.Tap (timer.fixCrane);
		Assert.Equal ("fix", timer.fixAnim.GetComponent<Animation> ().lastPlayed);
		Assert.False (timer.fixCrane.activeSelf);
		Engine.Seconds (1.9f);
		Assert.Equal ("none", Stage.Dialog ());
		Engine.Seconds (0.2f);
		Assert.Equal ("successDialog", Stage.Dialog ());
	}

	/// <summary>
	/// An enabled CharterScript marks the enemy standing still; it is disabled while the enemy
	/// chases.
	/// </summary>
	[Fact]
	public void EnemyChasesStrikesEveryFourSecondsAndStandsDown ()
	{
		Stage.Fight (3);
		attacking enemy = Stage.Enemy<attacking> (0, -6);
		Engine.Frame ();
		Assert.False (enemy.GetComponent<CharterScript> ().enabled);
		Engine.Seconds (2);
		// From z -6 to about -2.8 in 2 seconds, 3.2 units of chase.
		Assert.Equal (-2.8f, enemy.transform.position.z, 1);
		Assert.Equal (0, herohealth.lifecount);
		Engine.Seconds (4.5f);
		// Strikes land at 4-second steps: none by 2 seconds, 1 by 6.5 seconds, 2 by 10.5 seconds.
		Assert.Equal (1, herohealth.lifecount);
		Engine.Seconds (4);
		Assert.Equal (2, herohealth.lifecount);
		Stage.Get ("robo1").transform.position = new Vector3 (0, 0, 20);
		Engine.Frame ();
		Assert.True (enemy.GetComponent<CharterScript> ().enabled);
		heroattack.enemykilled1 = true;
		Engine.Frame ();
		Assert.False (enemy.enabled);
	}

	[Fact]
	public void LaterEnemiesStrikeOnlyWithinNineTenths ()
	{
		Stage.Fight (3);
		attacking2 enemy = Stage.Enemy<attacking2> (0, -3);
		Engine.Seconds (1);
		// Starting at z -3, the enemy is expected to stop below z -0.9.
		Assert.True (enemy.transform.position.z < -0.9f);
		Engine.Seconds (4.5f);
		Assert.Equal (1, herohealth.lifecount);
	}

	[Fact]
	public void EnemyChasesAgainOnceTheEnemyAheadHasGone ()
	{
		Stage.Fight (3);
		// The Enemy-tagged box at z -1.6 lies between this enemy at z -3 and the hero.
		attacking7 enemy = Stage.Enemy<attacking7> (0, -3);
		GameObject ahead = Stage.Obj ("ahead", 0, 0, -1.6f);
		ahead.tag = "Enemy";
		ahead.AddComponent<BoxCollider> ();
		Engine.Frame ();
		Assert.True (enemy.GetComponent<CharterScript> ().enabled);
		ahead.SetActive (false);
		Engine.Frame ();
		Assert.False (enemy.GetComponent<CharterScript> ().enabled);
	}

	[Fact]
	public void SeventhHitEndsTheLevel ()
	{
		// One life shows the new material on life1 only; seven hits hide the controls, mark
		// enemies 1 to 7 killed, and after 4 seconds fail with the cash saved.
		Stage.Fight (3);
		herohealth health = Stage.camera.GetComponent<herohealth> ();
		Engine.Frame ();
		herohealth.lifecount = 1;
		Engine.Frame ();
		Assert.Equal (health.theNewMaterial, health.life1.GetComponent<Renderer> ().material);
		Assert.Null (health.life2.GetComponent<Renderer> ().material);
		DestroyThing.cash = 5;
		herohealth.lifecount = 7;
		Engine.Frame ();
		Assert.False (health.joystick.activeSelf || health.punchbtn.activeSelf);
		Assert.True (heroattack.enemykilled1 && heroattack.enemykilled7);
		Assert.False (heroattack.enemykilled8);
		Engine.Seconds (3.9f);
		Assert.Equal ("none", Stage.Dialog ());
		Engine.Seconds (0.2f);
		Assert.Equal ("failedDialog", Stage.Dialog ());
		Assert.Equal (5, PlayerPrefs.GetInt ("myCash3"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PunchBeatsTheEnemyInReachAndPaysTheBonusOnce ()
	{
		Stage.Fight (3);
		attacking enemy = Stage.Enemy<attacking> (0, -6);
		// Half a turn about y makes the robot face -z, toward the enemy at z -6.
		Stage.Get ("robo1").transform.Rotate (0, 180, 0);
		Stage.Tap (Stage.Get ("robo1kick"));
		// The kick at the start lands on nothing while the enemy is still far off.
		Assert.Equal (0, heroattack.EnemyCount);
		Engine.Seconds (2);
		Stage.Tap (Stage.Get ("robo1punch"));
		Assert.Equal (1, heroattack.EnemyCount);
		Assert.False (enemy.enabled);
		Assert.Equal ("death", enemy.GetComponent<Animation> ().lastPlayed);
		Stage.Tap (Stage.Get ("robo1punch"));
		Engine.Seconds (6);
		// The second punch and 6 more seconds add no count and cost no life, and the bonus of 50
		// is paid once.
		Assert.Equal (1, heroattack.EnemyCount);
		Assert.Equal (0, herohealth.lifecount);
		Assert.Equal (50, DestroyThing.cash);
	}

	[Fact]
	public void HummerTakesDamageInStagesAndIsDestroyedAtSeventyFive ()
	{
		Stage.Fight (3);
		DestroyThing smash = Stage.Get ("robo1").GetComponent<DestroyThing> ();
		smash.hummerSmoke.SetActive (false);
		smash.hummerFire.SetActive (false);
		Stage.Get ("hummercar").transform.position = new Vector3 (0, 0, 0.9f);
		// Damage shows at frame 25 with smoke, at 50 with the second life material and at 75 with
		// fire.
		Engine.Frames (24);
		Assert.False (smash.hummerSmoke.activeSelf);
		Engine.Frame ();
		Assert.True (smash.hummerSmoke.activeSelf);
		Assert.Equal (smash.newMaterial, smash.hummerLife1.GetComponent<Renderer> ().material);
		Engine.Frames (25);
		Assert.Equal (smash.newMaterial, smash.hummerlife2.GetComponent<Renderer> ().material);
		Assert.False (smash.hummerFire.activeSelf);
		Engine.Frames (25);
		Assert.True (smash.hummerFire.activeSelf);
		DestroyThing.cash = 9;
		Engine.Seconds (5.9f);
		Assert.Equal ("none", Stage.Dialog ());
		Engine.Seconds (0.2f);
		Assert.Equal ("successDialog", Stage.Dialog ());
		Assert.Equal (9, PlayerPrefs.GetInt ("myCash3"));
		Time.timeScale = 1;
		// A further 7 seconds at normal speed leave the saved cash at 9, so it is saved once.
		Engine.Seconds (7);
		Assert.Equal (9, PlayerPrefs.GetInt ("myCash3"));
	}

	[Fact]
	public void PropsPayOncePerCoinCycle ()
	{
		Stage.Fight (3);
		string[] props = { "telephone", "trash", "parking", "roadblock" };
		foreach (string prop in props) {
			GameObject g = Stage.Obj (prop, 0, 0, -0.5f);
			g.tag = prop;
			g.AddComponent<BoxCollider> ();
			g.AddComponent<Rigidbody> ();
		}
		// Four props touch at once, yet cash rises by 5 per 2-second cycle: 0 at 1.9 seconds, 5 at
		// 2.1 and 10 at 4.1.
		Engine.Seconds (1.9f);
		Assert.Equal (0, DestroyThing.cash);
		Engine.Seconds (0.2f);
		Assert.Equal (5, DestroyThing.cash);
		Engine.Seconds (2);
		Assert.Equal (10, DestroyThing.cash);
	}

	[Fact]
	public void EnemyPatrolsUntilTheHeroComesInRange ()
	{
		Stage.Fight (3);
		attacking enemy = Stage.Enemy<attacking> (0, -20);
		// Facing -z, the enemy patrols about 1 unit per second away to z -22.9 and is back at z
		// -20 by 6 seconds.
		enemy.transform.Rotate (0, 180, 0);
		Engine.Seconds (2.9f);
		Assert.Equal (-22.9f, enemy.transform.position.z, 1);
		Engine.Seconds (3.1f);
		Assert.Equal (-20, enemy.transform.position.z, 0);
		// With the hero at z -15, the enemy chases and covers about 2 units in 1 second, to z -18.
		Stage.Get ("robo1").transform.position = new Vector3 (0, 0, -15);
		Engine.Seconds (1);
		Assert.False (enemy.GetComponent<CharterScript> ().enabled);
		Assert.Equal (-18, enemy.transform.position.z, 1);
	}
}
