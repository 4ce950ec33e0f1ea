using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scenes from the real scripts as the game's scenes hold them, for the start and the tests:
/// a main camera, actors placed by the caller, and every inspector field the caller leaves empty
/// filled with a HUD object of the field's name in front of the camera, shared by all the scripts
/// that name it.
/// </summary>
public static class Stage
{
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject> ();
	public static Camera camera;

	// Loads the level, when another is open, and puts its main camera in.
	public static void Open (int level)
	{
		if (Application.loadedLevel != level) {
			Application.LoadLevel (level);
			Engine.Frame ();
		}
		named.Clear ();
		GameObject g = Obj ("MainCamera", 0, 0, -10);
		g.tag = "MainCamera";
		camera = g.AddComponent<Camera> ();
	}

	public static GameObject Obj (string name, float x, float y, float z)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		named [name] = g;
		return g;
	}

	public static GameObject Get (string name)
	{
		GameObject g;
		if (named.TryGetValue (name, out g))
			return g;
		// A button, icon, text or prop on a grid in front of the camera, that follows it.
		int slot = named.Count;
		g = Obj (name, 0, 0, 0);
		g.transform.parent = camera.transform;
		g.transform.localPosition = new Vector3 (-7.5f + slot % 16, 4.5f - slot / 16 % 10, 1);
		g.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		g.AddComponent<BoxCollider> ();
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<TextMesh> ();
		g.AddComponent<Image> ();
		g.AddComponent<Animation> ();
		g.AddComponent<AudioSource> ();
		g.AddComponent<Rigidbody> ().isKinematic = true;
		return g;
	}

	public static T Add<T> (GameObject g) where T : MonoBehaviour, new()
	{
		T script = g.AddComponent<T> ();
		Fill (script);
		return script;
	}

	// Fills the public fields left empty; those set before stay.
	public static void Fill (object script)
	{
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Type t = f.FieldType;
			if (f.GetValue (script) != null)
				continue;
			if (t == typeof(GameObject))
				f.SetValue (script, Get (f.Name));
			else if (t == typeof(Transform))
				f.SetValue (script, Get (f.Name).transform);
			else if (t == typeof(TextMesh))
				f.SetValue (script, Get (f.Name).GetComponent<TextMesh> ());
			else if (t == typeof(Camera))
				f.SetValue (script, camera);
			else if (t == typeof(Material) || t == typeof(Sprite)) {
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (t);
				asset.name = f.Name;
				f.SetValue (script, asset);
			} else if (t.IsArray)
				f.SetValue (script, Array.CreateInstance (t.GetElementType (), 0));
		}
	}

	public static void Tap (GameObject target)
	{
		Engine.Tap (target, camera);
	}

	/// <summary>
	/// A fight level: the main camera with TimeController, GameDialogs, herohealth and the follow
	/// script; three robots, hidden until TimeController shows the chosen one, each with DestroyThing
	/// and heroattack; the hummer ahead of them.
	/// </summary>
	public static void Fight (int level)
	{
		Open (level);
		for (int i = 1; i <= 3; i++) {
			GameObject robo = Obj ("robo" + i, 0, 0, 0);
			robo.AddComponent<CharacterController> ();
			robo.AddComponent<Animation> ();
			robo.SetActive (false);
			heroattack attack = robo.AddComponent<heroattack> ();
			attack.punchbtn = Get ("robo" + i + "punch");
			attack.kickbtn = Get ("robo" + i + "kick");
			Fill (attack);
			Add<DestroyThing> (robo);
		}
		GameObject hummer = Obj ("hummercar", 0, 0, 3);
		hummer.AddComponent<BoxCollider> ();
		hummer.AddComponent<Rigidbody> ();
		Get ("carcamera").AddComponent<RCCCarCamera> ();
		GameObject cam = camera.gameObject;
		Dialogs ();
		Add<TimeController> (cam);
		Add<herohealth> (cam);
		Add<camerafollow> (cam);
	}

	// An enemy of the fight level, with the attacking script given, its walk and a ray cube ahead.
	public static T Enemy<T> (float x, float z) where T : MonoBehaviour, new()
	{
		GameObject enemy = Obj ("enemy", x, 0, z);
		enemy.tag = "Enemy";
		enemy.AddComponent<BoxCollider> ();
		enemy.AddComponent<Animation> ();
		enemy.AddComponent<AudioSource> ();
		enemy.AddComponent<CharterScript> ();
		GameObject raycube = new GameObject ("raycube");
		raycube.transform.parent = enemy.transform;
		raycube.transform.localPosition = new Vector3 (0, 0, 0.6f);
		T attack = enemy.AddComponent<T> ();
		typeof(T).GetField ("raycube").SetValue (attack, raycube);
		typeof(T).GetField ("mainCamera").SetValue (attack, camera.gameObject);
		typeof(T).GetField ("hero").SetValue (attack, Get ("robo" + excavatorselectionscript.bus));
		Fill (attack);
		return attack;
	}

	static readonly string[] dialogs = { "successDialog", "failedDialog", "timesUpDialog", "pausedDialog" };

	// GameDialogs on the main camera, its dialogs hidden.
	public static GameDialogs Dialogs ()
	{
		GameDialogs d = Add<GameDialogs> (camera.gameObject);
		foreach (string dialog in dialogs)
			Get (dialog).SetActive (false);
		return d;
	}

	// The dialog open, or "none".
	public static string Dialog ()
	{
		foreach (string dialog in dialogs)
			if (Get (dialog).activeSelf)
				return dialog;
		return "none";
	}
}
