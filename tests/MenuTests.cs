/*
 * Drives the menu and robot-selection scenes by tapping HUD objects found by name and pressing
 * keys, then checks the loaded level, the logged ad requests, the Java calls and the static
 * selection index.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayLoadsLevelOne ()
	{
		Stage.Open (0);
		Stage.Add<mainmenu> (Stage.Obj ("menu", 0, 0, 0));
		Stage.Tap (Stage.Get ("play"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MoreAppsFeedbackAndTheAndroidExit ()
	{
		Application.platform = RuntimePlatform.Android;
		Stage.Open (0);
		Stage.Add<mainmenu> (Stage.Obj ("menu", 0, 0, 0));
		Stage.Tap (Stage.Get ("moreapps"));
		Stage.Tap (Stage.Get ("feedback"));
		// Four requests are already logged by opening the menu, so the two taps land at indexes 4
		// and 5.
		Assert.Equal (new[] { "more apps", "feedback mail" }, AdNetwork.requests.GetRange (4, 2));
		Engine.Key (KeyCode.Escape, true);
		Engine.Frame ();
		Engine.Key (KeyCode.Escape, false);
		Engine.Frame ();
		Assert.Equal ("AdMob interstitial", AdNetwork.requests [6]);
		Assert.Equal ("com.unity.exitdialog.MainActivity.instance().ShowExitDialog", AndroidJavaObject.calls [2]);
	}

	[Fact]
	public void LockedRobotShowsItsPriceAndSelectNeedsTheCash ()
	{
		Stage.Open (2);
		excavatorselectionscript selection = Stage.Add<excavatorselectionscript> (Stage.Obj ("selection", 0, 0, 0));
		GameObject select = Stage.Get ("select");
		// Index starts at 1 from the base constructor; right leaves it at 1, left moves to the
		// locked robot 2.
		Stage.Tap (selection.right);
		Assert.Equal (1, excavatorselectionscript.bus);
		Stage.Tap (selection.left);
		Assert.True (selection.prizeObj.activeSelf);
		Assert.Equal (" 2500 $", selection.prices.text);
		Stage.Tap (select);
		// Level stays 2, the opened scene, because there is no cash.
		Assert.Equal (2, Application.loadedLevel);
		Stage.Tap (selection.left);
		Stage.Tap (selection.left);
		Assert.Equal (3, excavatorselectionscript.bus);
		Stage.Tap (selection.right);
		// Cash equal to the 2500 price is enough for select to load level 3.
		PlayerPrefs.SetInt ("myCash3", 2500);
		Stage.Tap (select);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (2, excavatorselectionscript.bus);
	}
}
