// A plain stand-in for the Unity engine, not the engine: objects, components and the transform.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		internal bool dead;
		public virtual string name { get; set; }
		internal virtual bool alive => !dead;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			if (a is null || b is null) {
				return (a is null || !a.alive) && (b is null || !b.alive);
			}
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// Copies the original's whole object into the scene, runs Awake on the copy and returns the
		/// copy's counterpart of the original. The only rotation src/ passes is the identity.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			int first = Engine.components.Count;
			GameObject copy = source.copy (copies);
			copy.transform.position = position;
			copy.transform.angle = 0;
			foreach (Component c in Engine.components.GetRange (first, Engine.components.Count - first)) {
				Engine.send (c, "Awake");
			}
			return (T) copies [original];
		}

		/// <summary>
		/// Removes the object and its children at the end of the frame.
		/// </summary>
		public static void Destroy (GameObject obj) {
			Engine.doomed.Add (obj);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool inScene;
		public string tag;
		public Transform transform { get; }

		/// <summary>
		/// Joins the loaded scene; one made while no scene is loaded is a prefab, outside any scene.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			inScene = SceneManager.active != null;
			if (inScene) {
				Engine.objects.Add (this);
			}
			transform = attach (new Transform ());
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = attach (new T ());
			if (inScene) {
				Engine.send (c, "Awake");
			}
			return c;
		}

		T attach<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add (c);
			if (inScene) {
				Engine.components.Add (c);
			}
			return c;
		}

		internal GameObject copy (Dictionary<Object, Object> copies) {
			GameObject o = new GameObject (name) { tag = tag };
			copies [this] = o;
			copies [transform] = o.transform;
			o.transform.localPosition = transform.localPosition;
			foreach (Component c in components) {
				if (c != transform) {
					copies [c] = o.attach (c.copy ());
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.copy (copies).transform.parent = o.transform;
			}
			return o;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject Find (string name) => Engine.objects.Find (o => o.name == name);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.FindAll (o => o.tag == tag).ToArray ();
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { live (); return gameObject.name; } set => gameObject.name = value; }
		internal override bool alive => gameObject.alive;

		public T GetComponent<T> () where T : Component {
			live ();
			return gameObject.GetComponent<T> ();
		}

		// As in the engine, using a destroyed component throws.
		internal void live () {
			if (!alive) {
				throw new InvalidOperationException (GetType ().Name + " has been destroyed");
			}
		}

		internal virtual Component copy () => (Component) MemberwiseClone ();
	}

	public class MonoBehaviour : Component {
	}

	/// <summary>
	/// Position and rotation in the plane. A child follows its parent's position and rotation.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		float ownAngle;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;

		public Transform parent {
			get => parentTransform;
			set { parentTransform = value; value.children.Add (this); }
		}

		/// <summary>
		/// Degrees counterclockwise, from 0 up to 360.
		/// </summary>
		public float angle {
			get => parentTransform is null ? ownAngle : parent.angle;
			set => ownAngle = (value % 360 + 360) % 360;
		}

		public Vector3 position {
			get {
				if (parentTransform is null) {
					return localPosition;
				}
				float a = parent.angle * MathF.PI / 180, x = localPosition.x, y = localPosition.y;
				Vector3 p = parent.position;
				return new Vector3 (p.x + x * MathF.Cos (a) - y * MathF.Sin (a), p.y + x * MathF.Sin (a) + y * MathF.Cos (a), p.z + localPosition.z);
			}
			set => localPosition = value;
		}

		public Transform GetChild (int index) => children [index];
	}
}
