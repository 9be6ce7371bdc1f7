// Stand-in for the Unity engine: vectors, rotations, rects and the random and math helpers.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			double r = Math.PI / 360;
			double cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		/// <summary>
		/// Exact per-component equality in this stub, unlike Unity, which compares the dot product
		/// against a small epsilon.
		/// </summary>
		public static bool operator ==(Quaternion a, Quaternion b) {
			return a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w;
		}

		public static bool operator !=(Quaternion a, Quaternion b) {
			return !(a == b);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Unlabelled, unrounded values here, unlike Unity's x:, y:, width:, height: with two
		/// decimals.
		/// </summary>
		public override string ToString() {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public static class Random {
		static readonly System.Random rng = new System.Random();

		// The int form excludes max.
		public static int Range(int min, int max) {
			return rng.Next(min, max);
		}

		// The float form includes max.
		public static float Range(float min, float max) {
			return min + (max - min) * (float)(rng.Next(16777217) / 16777216.0);
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}
}
