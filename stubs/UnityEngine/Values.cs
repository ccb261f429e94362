// A plain stand-in for the Unity engine: the value types, maths and randomness that the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator / (Vector2 a, float d) { return new Vector2 (a.x / d, a.y / d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			return a + (b - a) * t;
		}
	}

	/// <summary>
	/// Holds x y z w as given; only its turn about z is used, read as 2 * atan2(z, w).
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>
		/// Only the turn about z is read here, so x and y always come out 0, unlike Unity, which
		/// returns all three Euler angles of the rotation.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3 (0, 0, Mathf.Repeat (2 * Mathf.Atan2 (z, w) * Mathf.Rad2Deg, 360)); } }

		/// <summary>
		/// x and y are ignored in this stub, unlike Unity, which builds the rotation from all three
		/// angles.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			float half = z * Mathf.Deg2Rad / 2;
			return new Quaternion (0, 0, (float)Math.Sin (half), (float)Math.Cos (half));
		}

		/// <summary>The old form of Euler, in radians.</summary>
		public static Quaternion EulerAngles (float x, float y, float z) { return Euler (0, 0, z * Mathf.Rad2Deg); }

		/// <summary>
		/// Turns v about the z axis only, unlike Unity, which applies the full 3D rotation.
		/// </summary>
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float a = q.eulerAngles.z * Mathf.Deg2Rad;
			float c = (float)Math.Cos (a), s = (float)Math.Sin (a);
			return new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;
		public const float Deg2Rad = PI / 180f;

		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp (int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0, 1); }
		public static float Repeat (float t, float length) { return Clamp (t - (float)Math.Floor (t / length) * length, 0, length); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Round (float f) { return (float)Math.Round (f); }

		/// <summary>The shortest signed turn from current to target, in -180..180.</summary>
		public static float DeltaAngle (float current, float target)
		{
			float delta = Repeat (target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}

		/// <summary>Turns current toward target the short way, by at most maxDelta degrees.</summary>
		public static float MoveTowardsAngle (float current, float target, float maxDelta)
		{
			float delta = DeltaAngle (current, target);
			return current + Clamp (delta, -maxDelta, maxDelta);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed) { random = new System.Random (seed); }

		/// <summary>A float from min to max, both included.</summary>
		public static float Range (float min, float max) { return min + random.Next (0x1000001) / (float)0x1000000 * (max - min); }

		/// <summary>An int from min to max, max left out.</summary>
		public static int Range (int min, int max) { return max > min ? random.Next (min, max) : min; }

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
					if (v.x * v.x + v.y * v.y + v.z * v.z <= 1)
						return v;
				}
			}
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public Vector3 min { get { return center - size * .5f; } }
		public Vector3 max { get { return center + size * .5f; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color gray { get { return new Color (.5f, .5f, .5f, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	/// <summary>A bit mask of layers: bit n stands for layer n.</summary>
	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	/// <summary>
	/// Only R is defined here, unlike Unity's KeyCode, which lists every key.
	/// </summary>
	public enum KeyCode { R }
}
