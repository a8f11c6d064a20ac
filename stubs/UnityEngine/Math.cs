// Stand-in for Unity's engine, written for this project (not Unity's code): vectors, rotations and the small math types.
// Rotations follow Unity's conventions (left-handed, Euler applied z, then x, then y); the arithmetic hands on to System.Numerics.
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Numerics.Vector3 N => new Numerics.Vector3(x, y, z);

		internal static Vector3 From(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 up => new Vector3(0, 1, 0);

		public static Vector3 down => new Vector3(0, -1, 0);

		public static Vector3 left => new Vector3(-1, 0, 0);

		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 back => new Vector3(0, 0, -1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.N + b.N);

		public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);

		public static Vector3 operator -(Vector3 a) => From(-a.N);

		public static Vector3 operator *(Vector3 a, float d) => From(a.N * d);

		public static Vector3 operator *(float d, Vector3 a) => From(a.N * d);

		public static Vector3 operator /(Vector3 a, float d) => From(a.N / d);

		/// <summary>
		/// This stub compares components exactly, where Unity's operator treats vectors within a
		/// tiny distance as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.N == b.N;

		public static bool operator !=(Vector3 a, Vector3 b) => a.N != b.N;

		public override bool Equals(object other) => other is Vector3 v && this == v;

		public override int GetHashCode() => N.GetHashCode();

		public static float Distance(Vector3 a, Vector3 b) => Numerics.Vector3.Distance(a.N, b.N);

		public static Vector3 Scale(Vector3 a, Vector3 b) => From(a.N * b.N);

		internal static Vector3 Divide(Vector3 a, Vector3 b) => From(a.N / b.N);

		internal static Vector3 Cross(Vector3 a, Vector3 b) => From(Numerics.Vector3.Cross(a.N, b.N));
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		internal Numerics.Quaternion N => new Numerics.Quaternion(x, y, z, w);

		internal static Quaternion From(Numerics.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 forward = this * Vector3.forward;
				float x = System.MathF.Asin(Mathf.Clamp(-forward.y, -1, 1)) / Mathf.Deg2Rad, y = System.MathF.Atan2(forward.x, forward.z) / Mathf.Deg2Rad;
				Vector3 right = Inverse(Euler(x, y, 0)) * this * Vector3.right;
				return new Vector3((x + 360) % 360, (y + 360) % 360, (System.MathF.Atan2(right.y, right.x) / Mathf.Deg2Rad + 360) % 360);
			}
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis) => From(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.N), angle * Mathf.Deg2Rad));

		/// <summary>
		/// A zero forward vector gives NaN here, where Unity returns the identity rotation.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Numerics.Vector3 z = Numerics.Vector3.Normalize(forward.N);
			Numerics.Vector3 x = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(upwards.N, z));
			Numerics.Vector3 y = Numerics.Vector3.Cross(z, x);
			return From(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => From(Numerics.Quaternion.Slerp(a.N, b.N, Mathf.Clamp(t, 0, 1)));

		public static Quaternion Inverse(Quaternion q) => From(Numerics.Quaternion.Inverse(q.N));

		internal static Quaternion Normalize(Quaternion q) => From(Numerics.Quaternion.Normalize(q.N));

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.N * b.N);

		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(Numerics.Vector3.Transform(v.N, q.N));
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float) System.Math.PI / 180;

		public static float Floor(float f) => System.MathF.Floor(f);

		public static float Round(float f) => System.MathF.Round(f);

		public static float Abs(float f) => System.Math.Abs(f);

		public static int Max(int a, int b) => System.Math.Max(a, b);

		public static int Min(int a, int b) => System.Math.Min(a, b);

		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);

		public static float Range(float min, float max) => min + (float) random.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>
		/// This stub returns a fixed 1/60 second every frame, where Unity reports the measured time
		/// of the last frame.
		/// </summary>
		public static float deltaTime => 1f / 60;
	}
}
