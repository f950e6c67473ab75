// A plain stand-in for the Unity engine, not the engine: animator, sound and light.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Keeps the integers it is given; it animates nothing.
	/// </summary>
	public class Animator : Component {
		public Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) {
			live ();
			integers [name] = value;
		}

		internal override Component copy () => new Animator { integers = new Dictionary<string, int> (integers) };
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// Prints what it plays.
	/// </summary>
	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine (name + " plays " + clip.name);
		}
	}

	public class Light : Component {
		public Color color;
	}
}
