// A plain stand-in for the Unity engine, not the engine: scenes are builders that the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static string active, pending;

		public static void Register (string name, Action build) {
			builders [name] = build;
		}

		public static Scene GetActiveScene () => new Scene { name = active };

		/// <summary>
		/// Takes effect at the end of the frame: every scene object is destroyed and the scene is built anew.
		/// </summary>
		public static void LoadScene (string name) {
			pending = name;
		}

		internal static void load () {
			active = pending;
			pending = null;
			builders [active] ();
		}
	}
}
