// Stands in for Unity's value types and maths: vectors, colours, layer masks, Mathf and Random.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		internal static Vector3 Divide (Vector3 a, Vector3 b) { return new Vector3 (a.x / b.x, a.y / b.y, a.z / b.z); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask) { return mask.value; }

		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Mathf
	{
		public static float Floor (float f) { return (float)System.Math.Floor (f); }

		public static int FloorToInt (float f) { return (int)System.Math.Floor (f); }

		public static int Min (int a, int b) { return System.Math.Min (a, b); }

		public static int Max (int a, int b) { return System.Math.Max (a, b); }

		public static float Max (float a, float b) { return System.Math.Max (a, b); }
	}

	public static class Random
	{
		/// <summary>
		/// Unlike Unity's Random, which InitState can seed, this draws from an unseeded
		/// System.Random, so rolls differ from run to run.
		/// </summary>
		static System.Random random = new System.Random ();

		// The upper bound is left out; an empty range gives min.
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
	}
}
