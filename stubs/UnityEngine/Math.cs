// Stand-in for the Unity engine: vectors, rotations, Mathf, Random and Time, only what the scripts call.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y) : this(x, y, 0) {
		}
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp(t, 0, 1);
		}
		// A vector too short to have a direction becomes zero.
		public void Normalize () {
			float length = Distance(this, new Vector3());
			this = length > 1e-5f ? this * (1 / length) : new Vector3();
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y);
		}
		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Degrees, turned about z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360;
			float cx = (float)Math.Cos(x * h), sx = (float)Math.Sin(x * h);
			float cy = (float)Math.Cos(y * h), sy = (float)Math.Sin(y * h);
			float cz = (float)Math.Cos(z * h), sz = (float)Math.Sin(z * h);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz,
				cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}
		// Blends the shorter way round and normalizes the result.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t,
				a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
		public static float Atan2 (float y, float x) {
			return (float)Math.Atan2(y, x);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The maximum is left out.
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
		// The maximum can come out.
		public static float Range (float min, float max) {
			return min + (max - min) * value;
		}
		public static float value {
			get { return (float)random.NextDouble(); }
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime {
			get { return 0.02f; }
		}
	}
}
