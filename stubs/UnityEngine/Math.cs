// Stand-in for the Unity engine's math types: vectors, quaternions (Euler angles in z-x-y order,
// read back in 0..360), Mathf, Rect, Color, Ray and Random, computed for real. Not the engine.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float a_x, float a_y) { x = a_x; y = a_y; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float a_x, float a_y, float a_z) { x = a_x; y = a_y; z = a_z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		/// <summary>
		/// Any index other than 0 or 1 reads z here, where Unity throws for an index outside 0..2;
		/// index 5, for example, gives z instead of an error.
		/// </summary>
		public float this[int a_index] { get { return 0 == a_index ? x : 1 == a_index ? y : z; } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public Vector3 normalized { get { float l_length = magnitude; return l_length > 1e-5f ? this / l_length : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		/// <summary>
		/// The angle in degrees, 0 when either vector is zero.
		/// </summary>
		public static float Angle(Vector3 a, Vector3 b)
		{
			float l_lengths = a.magnitude * b.magnitude;
			if (l_lengths < 1e-8f) {
				return 0;
			}
			return (float)(Math.Acos(Mathf.Clamp(Dot(a, b) / l_lengths, -1, 1)) * 180 / Math.PI);
		}

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float a_x, float a_y, float a_z, float a_w) { x = a_x; y = a_y; z = a_z; w = a_w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float a_degrees, Vector3 a_axis)
		{
			double l_half = a_degrees * Math.PI / 360;
			Vector3 l_axis = a_axis.normalized * (float)Math.Sin(l_half);
			return new Quaternion(l_axis.x, l_axis.y, l_axis.z, (float)Math.Cos(l_half));
		}

		/// <summary>
		/// z first, then x, then y.
		/// </summary>
		public static Quaternion Euler(float a_x, float a_y, float a_z)
		{
			return AngleAxis(a_y, Vector3.up) * AngleAxis(a_x, new Vector3(1, 0, 0)) * AngleAxis(a_z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 a_angles) { return Euler(a_angles.x, a_angles.y, a_angles.z); }

		public Vector3 eulerAngles
		{
			get {
				float l_m12 = 2 * (y * z - w * x);
				double l_x, l_y, l_z;
				if (Math.Abs(l_m12) < 0.99999f) {
					l_x = Math.Asin(-l_m12);
					l_y = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					l_z = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				} else {
					l_x = Math.PI / 2 * -Math.Sign(l_m12);
					l_y = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					l_z = 0;
				}
				return new Vector3(Degrees(l_x), Degrees(l_y), Degrees(l_z));
			}
		}

		private static float Degrees(double a_radians)
		{
			float l_degrees = (float)(a_radians * 180 / Math.PI) % 360;
			return l_degrees < 0 ? l_degrees + 360 : l_degrees;
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion LookRotation(Vector3 a_forward) { return LookRotation(a_forward, Vector3.up); }

		public static Quaternion LookRotation(Vector3 a_forward, Vector3 a_up)
		{
			Vector3 f = a_forward.normalized;
			// A zero forward gives identity silently here, while Unity also logs that the viewing
			// vector is zero.
			if (f.magnitude < 0.5f) {
				return identity;
			}
			Vector3 r = Vector3.Cross(a_up, f).normalized;
			if (r.magnitude < 0.5f) {
				r = new Vector3(1, 0, 0);
			}
			Vector3 u = Vector3.Cross(f, r);
			float l_trace = r.x + u.y + f.z;
			if (l_trace > 0) {
				float s = (float)Math.Sqrt(l_trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion FromToRotation(Vector3 a_from, Vector3 a_to)
		{
			Vector3 l_axis = Vector3.Cross(a_from, a_to);
			float l_angle = Vector3.Angle(a_from, a_to);
			if (l_axis.magnitude < 1e-6f) {
				if (l_angle < 90) {
					return identity;
				}
				l_axis = Vector3.Cross(a_from, Math.Abs(a_from.x) < 0.9f ? new Vector3(1, 0, 0) : Vector3.up);
			}
			return AngleAxis(l_angle, l_axis);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			float l_dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (l_dot < 0) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				l_dot = -l_dot;
			}
			float l_a = 1 - t, l_b = t;
			if (l_dot < 0.9995f) {
				double l_theta = Math.Acos(l_dot);
				double l_sin = Math.Sin(l_theta);
				l_a = (float)(Math.Sin((1 - t) * l_theta) / l_sin);
				l_b = (float)(Math.Sin(t * l_theta) / l_sin);
			}
			Quaternion q = new Quaternion(a.x * l_a + b.x * l_b, a.y * l_a + b.y * l_b, a.z * l_a + b.z * l_b, a.w * l_a + b.w * l_b);
			float l_length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / l_length, q.y / l_length, q.z / l_length, q.w / l_length);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 l_axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(l_axis, v) * 2;
			return v + t * q.w + Vector3.Cross(l_axis, t);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Clamp(float v, float a_min, float a_max) { return Math.Max(a_min, Math.Min(a_max, v)); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }

		public static float LerpAngle(float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp(t, 0, 1); }

		/// <summary>
		/// The turn from a_current to a_target, between -180 and 180 degrees.
		/// </summary>
		public static float DeltaAngle(float a_current, float a_target)
		{
			float l_delta = ((a_target - a_current) % 360 + 360) % 360;
			return l_delta > 180 ? l_delta - 360 : l_delta;
		}

		public static float PingPong(float t, float a_length)
		{
			// The % keeps the sign of t, while Unity wraps t with Mathf.Repeat into 0..2*length;
			// for t = -1 and length 2 this gives 2 - |-1 - 2| = -1 here but 1 in Unity, and a t of
			// zero or more gives the same result in both.
			float l_repeat = t % (a_length * 2);
			return a_length - Math.Abs(l_repeat - a_length);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float a_x, float a_y, float a_width, float a_height) { x = a_x; y = a_y; width = a_width; height = a_height; }

		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }

		public override string ToString() { return string.Format("(x:{0:0.00}, y:{1:0.00}, width:{2:0.00}, height:{3:0.00})", x, y, width, height); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float a_r, float a_g, float a_b, float a_a) { r = a_r; g = a_g; b = a_b; a = a_a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 a_origin, Vector3 a_direction) { origin = a_origin; direction = a_direction.normalized; }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1 here, so every run and every Reset repeat the same points; Unity seeds its
		/// generator differently on each start and uses its own generator, so the sequence is not
		/// Unity's.
		/// </summary>
		private static System.Random g_random = new System.Random(1);

		internal static void Reset() { g_random = new System.Random(1); }

		/// <summary>
		/// A point inside the sphere of radius 1, from a fixed seed.
		/// </summary>
		public static Vector3 insideUnitSphere
		{
			get {
				while (true) {
					Vector3 l_point = new Vector3((float)g_random.NextDouble() * 2 - 1, (float)g_random.NextDouble() * 2 - 1, (float)g_random.NextDouble() * 2 - 1);
					if (l_point.magnitude <= 1) {
						return l_point;
					}
				}
			}
		}
	}
}
