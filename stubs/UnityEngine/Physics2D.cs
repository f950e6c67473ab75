// A plain stand-in for the Unity engine, not the engine: top-down 2D bodies and circle colliders.
namespace UnityEngine {
	/// <summary>
	/// A body of mass 1 without gravity. The engine's physics step turns forces into velocity.
	/// </summary>
	public class Rigidbody2D : Component {
		public float drag;
		internal Vector2 velocity, force;

		public void AddForce (Vector2 f) {
			force = force + f;
		}

		/// <summary>
		/// Degrees counterclockwise; turns the object.
		/// </summary>
		public float rotation {
			set => transform.angle = value;
		}
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
		public float radius;
	}
}
