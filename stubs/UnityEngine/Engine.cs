// A plain stand-in for the Unity engine, not the engine: the frame loop, time, input and the log.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>
	/// The host's side: the objects and components of the loaded scene, in the order they were made,
	/// and one frame at a time.
	/// </summary>
	public static class Engine {
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Component> components = new List<Component> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		/// <summary>
		/// Calls a message by name, private or public, when the component has it.
		/// </summary>
		internal static void send (Component c, string message, params object[] args) {
			MethodInfo m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		/// <summary>
		/// Start for new components, Update for all, a physics step, then the end of the frame.
		/// </summary>
		public static void Frame () {
			foreach (Component c in components.ToArray ()) {
				if (!c.started) {
					c.started = true;
					send (c, "Start");
				}
			}
			foreach (Component c in components.ToArray ()) {
				if (c.started) {
					send (c, "Update");
				}
			}
			physics ();
			EndFrame ();
			Time.time += step;
		}

		static void physics () {
			List<Collider2D> colliders = new List<Collider2D> ();
			foreach (Component c in components) {
				if (c is Rigidbody2D b) {
					b.velocity = (b.velocity + b.force * step) * (1 / (1 + b.drag * step));
					b.force = new Vector2 ();
					Vector3 p = b.transform.position;
					b.transform.position = new Vector3 (p.x + b.velocity.x * step, p.y + b.velocity.y * step, p.z);
				} else if (c is Collider2D collider) {
					colliders.Add (collider);
				}
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			foreach (CircleCollider2D t in colliders) {
				foreach (CircleCollider2D s in colliders) {
					Vector3 a = t.transform.position, b = s.transform.position;
					if (t.isTrigger && !s.isTrigger && t.transform.parent != s.transform && s.transform.parent != t.transform && t.gameObject != s.gameObject
						&& new Vector2 (a.x - b.x, a.y - b.y).magnitude < t.radius + s.radius) {
						now.Add ((t, s));
					}
				}
			}
			foreach ((Collider2D t, Collider2D s) in now) {
				if (!touching.Contains ((t, s))) {
					contact (t, s, "OnTriggerEnter2D");
				}
			}
			foreach ((Collider2D t, Collider2D s) in touching) {
				// Nothing is sent for a collider that was destroyed.
				if (!now.Contains ((t, s)) && t.alive && s.alive) {
					contact (t, s, "OnTriggerExit2D");
				}
			}
			touching = now;
		}

		static void contact (Collider2D t, Collider2D s, string message) {
			foreach (Component c in t.gameObject.components.ToArray ()) {
				send (c, message, s);
			}
			foreach (Component c in s.gameObject.components.ToArray ()) {
				send (c, message, t);
			}
		}

		/// <summary>
		/// Destroys what was marked, then loads a pending scene.
		/// </summary>
		public static void EndFrame () {
			foreach (GameObject o in doomed) {
				kill (o);
			}
			doomed.Clear ();
			Input.pressed.Clear ();
			if (SceneManager.pending != null) {
				foreach (GameObject o in objects.ToArray ()) {
					kill (o);
				}
				touching.Clear ();
				SceneManager.load ();
			}
		}

		static void kill (GameObject o) {
			if (o.dead) {
				return;
			}
			foreach (Component c in o.components) {
				send (c, "OnDestroy");
			}
			o.dead = true;
			objects.Remove (o);
			components.RemoveAll (c => c.gameObject == o);
			foreach (Transform child in o.transform.children) {
				kill (child.gameObject);
			}
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<string> pressed = new HashSet<string> ();

		public static float GetAxis (string name) => axes.TryGetValue (name, out float value) ? value : 0;

		public static bool GetButtonDown (string name) => pressed.Contains (name);

		/// <summary>
		/// The host holds an axis at a value until it sets it again.
		/// </summary>
		public static void SetAxis (string name, float value) {
			axes [name] = value;
		}

		/// <summary>
		/// The host presses a button for the coming frame.
		/// </summary>
		public static void Press (string name) {
			pressed.Add (name);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
