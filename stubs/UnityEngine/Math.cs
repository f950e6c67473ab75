// A plain stand-in for the Unity engine, not the engine: vectors, colours and maths.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static Vector2 up => new Vector2 (0, 1);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude => MathF.Sqrt (x * x + y * y);

		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);

		/// <summary>
		/// The angle in degrees from one direction to the other, counterclockwise positive.
		/// </summary>
		public static float SignedAngle (Vector2 from, Vector2 to) {
			return MathF.Atan2 (from.x * to.y - from.y * to.x, from.x * to.x + from.y * to.y) * 180 / MathF.PI;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString () => string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color (1, 0, 0, 1);
		public static Color blue => new Color (0, 0, 1, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color c0, Color c1, float t) {
			t = Math.Clamp (t, 0, 1);
			return new Color (c0.r + (c1.r - c0.r) * t, c0.g + (c1.g - c0.g) * t, c0.b + (c1.b - c0.b) * t, c0.a + (c1.a - c0.a) * t);
		}

		public override string ToString () => string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public static class Mathf {
		/// <summary>
		/// Goes from 0 up to length and back down, over and over, as t grows.
		/// </summary>
		public static float PingPong (float t, float length) {
			t = t - MathF.Floor (t / (length * 2)) * length * 2;
			return length - MathF.Abs (t - length);
		}
	}
}
