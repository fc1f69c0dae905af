// Stand-in for the game engine's (UnityEngine) vector, rotation, rectangle and random-number types.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		/// <summary>
		/// Only an exact zero length gives zero in this stub; Unity also returns zero for very
		/// short vectors.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public static Vector3 operator / (Vector3 a, float f) => new Vector3 (a.x / f, a.y / f, a.z / f);

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		static Quaternion AngleAxis (float degrees, float ax, float ay, float az) {
			float half = degrees * MathF.PI / 360f;
			return new Quaternion (ax * MathF.Sin (half), ay * MathF.Sin (half), az * MathF.Sin (half), MathF.Cos (half));
		}

		// As in the engine: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => AngleAxis (y, 0, 1, 0) * AngleAxis (x, 1, 0, 0) * AngleAxis (z, 0, 0, 1);
		public static Quaternion Euler (Vector3 v) => Euler (v.x, v.y, v.z);

		// Turns forward toward the direction, keeping the world's up (no roll).
		public static Quaternion LookRotation (Vector3 direction) {
			Vector3 d = direction.normalized;
			return Euler (-MathF.Asin (Math.Clamp (d.y, -1f, 1f)) * 180f / MathF.PI, MathF.Atan2 (d.x, d.z) * 180f / MathF.PI, 0);
		}

		public Vector3 eulerAngles => new Vector3 (
			Degrees (MathF.Asin (Math.Clamp (2 * (w * x - y * z), -1f, 1f))),
			Degrees (MathF.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees (MathF.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees (float radians) => (radians * 180f / MathF.PI + 360f) % 360f;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Random {
		internal static System.Random generator = new System.Random ();
		public static int Range (int min, int max) => generator.Next (min, max);
		/// <summary>
		/// Never returns max in this stub, while Unity's float Range can return both ends.
		/// </summary>
		public static float Range (float min, float max) => min + (max - min) * (float)generator.NextDouble ();
	}
}
