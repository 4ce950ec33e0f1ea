// Stand-in for the Unity engine: renderers, text, textures, animation and audio, as plain holders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class AudioListener : Behaviour { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public static class Resources
	{
		// There are no assets here: nothing is found.
		public static Object Load (string path, Type systemTypeInstance)
		{
			return null;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float speed = 1;
		public float length;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		// The clip played or cross-faded last, for the host to read.
		public string lastPlayed;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		/// <summary>
		/// An unknown name gets a new state here, unlike Unity, which gives null.
		/// </summary>
		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public void Play ()
		{
			lastPlayed = clip != null ? clip.name : "";
		}

		public void Play (string animation)
		{
			lastPlayed = animation;
		}

		public void CrossFade (string animation)
		{
			lastPlayed = animation;
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void PlayDelayed (float delay) { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { }
	}
}
