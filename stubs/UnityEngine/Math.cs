// Plain stand-in for the Unity engine's math: vectors, rotations, Mathf and Random, computed for
// real.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		/// <summary>
		/// Only a vector times a float is defined here. Unity also has a float times a vector and
		/// division by a float.
		/// </summary>
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp01(t);
		}

		// Turns the direction along the arc and moves the length in a straight line.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp01(t);
			float lengthA = a.magnitude, lengthB = b.magnitude;
			if (lengthA == 0 || lengthB == 0)
				return Lerp(a, b, t);
			Vector3 from = a * (1 / lengthA), to = b * (1 / lengthB);
			double angle = Math.Acos(Math.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1, 1));
			if (angle < 1e-5)
				return Lerp(a, b, t);
			double sin = Math.Sin(angle);
			Vector3 direction = from * (float)(Math.Sin((1 - t) * angle) / sin) + to * (float)(Math.Sin(t * angle) / sin);
			return direction * (lengthA + (lengthB - lengthA) * t);
		}

		/// <summary>
		/// This is internal here, so scripts cannot call it, unlike Unity's public Vector3.Cross.
		/// </summary>
		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString() {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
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

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}

		// Turns by b, then by a.
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Unity's order: z first, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z) {
			double rad = Math.PI / 360;
			double cx = Math.Cos(x * rad), sx = Math.Sin(x * rad);
			double cy = Math.Cos(y * rad), sy = Math.Sin(y * rad);
			double cz = Math.Cos(z * rad), sz = Math.Sin(z * rad);
			return new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
		}

		static Quaternion Normalized(Quaternion q) {
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return length == 0 ? identity : new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}

		// The factor is clamped to 0..1, and the result has unit length.
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01(t);
			a = Normalized(a);
			b = Normalized(b);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				double angle = Math.Acos(dot), sin = Math.Sin(angle);
				wa = Math.Sin((1 - t) * angle) / sin;
				wb = Math.Sin(t * angle) / sin;
			}
			return Normalized(new Quaternion((float)(a.x * wa + b.x * wb), (float)(a.y * wa + b.y * wb), (float)(a.z * wa + b.z * wb), (float)(a.w * wa + b.w * wb)));
		}

		// The rotation whose forward is the given direction, with world up kept above.
		public static Quaternion LookRotation(Vector3 forward) {
			if (forward.magnitude == 0)
				return identity;
			Vector3 f = forward * (1 / forward.magnitude);
			Vector3 r = Vector3.Cross(new Vector3(0, 1, 0), f);
			r = r.magnitude == 0 ? new Vector3(1, 0, 0) : r * (1 / r.magnitude);
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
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
			float sz = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / sz, (f.y + u.z) / sz, sz / 4, (r.y - u.x) / sz);
		}

		public override string ToString() {
			return string.Format("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		/// <summary>
		/// This is internal here, unlike Unity's public Mathf.Clamp01, so only the stub's own Lerp
		/// and Slerp use it.
		/// </summary>
		internal static float Clamp01(float f) { return Math.Clamp(f, 0, 1); }
	}

	public static class Random {
		/// <summary>
		/// value comes from NextDouble, which gives 0 up to but never 1, while Unity's Random.value
		/// can also give 1.
		/// </summary>
		static readonly System.Random generator = new System.Random();

		// From 0 to 1.
		public static float value { get { return (float)generator.NextDouble(); } }
	}
}
