// Stands in for Unity's vectors, colours, rotations, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		public override string ToString() { return "(" + x.ToString("0.0#") + ", " + y.ToString("0.0#") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public override string ToString() { return "(" + x.ToString("0.0#") + ", " + y.ToString("0.0#") + ", " + z.ToString("0.0#") + ")"; }
	}

	// Kept as Euler angles; box colliders turn by the angle about z.
	public struct Quaternion
	{
		internal Vector3 euler;

		internal Quaternion(Vector3 euler) { this.euler = euler; }

		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }

		public override string ToString() { return "RGBA(" + r.ToString("0.000") + ", " + g.ToString("0.000") + ", " + b.ToString("0.000") + ", " + a.ToString("0.000") + ")"; }
	}

	public static class Mathf
	{
		// Halves go to the even number, as Math.Round does.
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		// A critically damped spring, solved exactly over one frame; it settles on the target.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2 / Math.Max(0.0001f, smoothTime), t = Time.deltaTime;
			float offset = current - target, decay = (float)Math.Exp(-omega * t);
			float slope = currentVelocity + omega * offset;
			float next = (offset + slope * t) * decay;
			currentVelocity = (currentVelocity - omega * slope * t) * decay;
			// Within 0.001 of the target and under 0.01 speed, this snaps exactly onto the target.
			// Unity's SmoothDamp has no such snap.
			if (Math.Abs(next) < 0.001f && Math.Abs(currentVelocity) < 0.01f) {
				currentVelocity = 0;
				return target;
			}
			return target + next;
		}
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		public static int seed { set { source = new System.Random(value); } }

		// The upper bound is excluded.
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}
}
