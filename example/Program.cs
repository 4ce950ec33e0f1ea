using System;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for a short run of the game, with scripted taps, and prints
/// what a player would see.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		// The main menu, tapped on play.
		Stage.Open (0);
		Stage.Add<mainmenu> (Stage.Obj ("menu", 0, 0, 0));
		Engine.Frame ();
		Stage.Tap (Stage.Get ("play"));
		Console.WriteLine ("Main menu: play tapped, level " + Application.loadedLevel + " loads");

		// The robot selection, turned to a locked robot and back, then select.
		Stage.Open (2);
		excavatorselectionscript selection = Stage.Add<excavatorselectionscript> (Stage.Obj ("selection", 0, 0, 0));
		Engine.Frame ();
		Console.WriteLine ("Robot selection: saved cash " + selection.totalSCore.text);
		Stage.Tap (selection.left);
		Console.WriteLine ("  robot " + excavatorselectionscript.bus + ": locked " + selection.textLocked.activeSelf + ", price" + selection.prices.text);
		Stage.Tap (selection.right);
		Console.WriteLine ("  robot " + excavatorselectionscript.bus + ": locked " + selection.textLocked.activeSelf);
		Stage.Tap (Stage.Get ("select"));
		Console.WriteLine ("  select: level " + Application.loadedLevel + " loads");

		// The fight level: an enemy comes up behind the robot and strikes; the robot punches it,
		// then walks into the hummer until it is destroyed.
		Stage.Fight (3);
		Stage.Enemy<attacking> (0, -6);
		GameObject robo = Stage.Get ("robo1");
		robo.transform.Rotate (0, 180, 0);
		TimeController timer = Stage.camera.GetComponent<TimeController> ();
		Engine.Frame ();
		Print ("Fight, at the start", timer);
		Engine.Seconds (6);
		Print ("Fight, the enemy strikes", timer);
		Stage.Tap (Stage.Get ("robo1punch"));
		Engine.Seconds (3);
		Print ("Fight, the robot punches the enemy", timer);
		robo.transform.Rotate (0, 180, 0);
		while (robo.transform.position.z < 2.2f) {
			robo.transform.position = robo.transform.position + new Vector3 (0, 0, 0.05f);
			Engine.Frame ();
		}
		Engine.Seconds (8);
		Print ("Fight, the robot smashes the hummer", timer);
		Console.WriteLine ("Saved cash: " + PlayerPrefs.GetInt ("myCash3") + " $");
	}

	static void Print (string moment, TimeController timer)
	{
		Console.WriteLine (moment + ": timer " + timer.timeTM.text + ", cash " + Stage.Get ("robo1").GetComponent<DestroyThing> ().TotalCash.text
			+ ", life count " + herohealth.lifecount + ", dialog " + Stage.Dialog ());
	}
}
