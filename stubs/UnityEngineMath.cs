// Stand-in for the Unity engine's value types and Mathf, as far as the Crashlander scripts call them.
// A Quaternion here plainly holds its Euler angles in degrees.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Pitch comes out negative when looking up, where Unity's eulerAngles reads back within
		/// 0..360.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) => new Quaternion
		{
			eulerAngles = new Vector3(-Degrees(MathF.Atan2(forward.y, Mathf.Sqrt(forward.x * forward.x + forward.z * forward.z))),
				Degrees(MathF.Atan2(forward.x, forward.z)), 0)
		};

		// Turns each angle the short way round, by t of the difference.
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion
		{
			eulerAngles = new Vector3(Turn(a.eulerAngles.x, b.eulerAngles.x, t), Turn(a.eulerAngles.y, b.eulerAngles.y, t),
				Turn(a.eulerAngles.z, b.eulerAngles.z, t))
		};

		static float Degrees (float radians) => radians * 180 / Mathf.PI;

		/// <summary>
		/// Interpolates each Euler angle on its own, unlike Unity's Slerp, which interpolates along
		/// the shortest arc between the whole rotations.
		/// </summary>
		static float Turn (float from, float to, float t) => from + (((to - from) % 360 + 540) % 360 - 180) * Mathf.Clamp01(t);

		public override string ToString () => eulerAngles.ToString();
	}

	public struct Matrix4x4 { }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);

		public static Color cyan => new Color(0, 1, 1, 1);

		public static Color black => new Color(0, 0, 0, 1);
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;

		public static float Cos (float f) => MathF.Cos(f);

		public static float Sin (float f) => MathF.Sin(f);

		public static float Sqrt (float f) => MathF.Sqrt(f);

		public static float Pow (float f, float p) => MathF.Pow(f, p);

		public static float Round (float f) => MathF.Round(f);

		public static float Clamp01 (float value) => Math.Clamp(value, 0, 1);
	}
}
