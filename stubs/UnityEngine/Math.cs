// A stand-in for the Unity engine's maths types: only the members the project calls. Rotations
// hand on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static Vector2 operator *(Vector2 a, float d)
		{
			return new Vector2(a.x * d, a.y * d);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public static Vector3 back
		{
			get { return new Vector3(0, 0, -1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		const float Deg = MathF.PI / 180;
		N.Quaternion q;

		public static Quaternion identity
		{
			get { return new Quaternion { q = N.Quaternion.Identity }; }
		}

		/// <summary>
		/// Turns z degrees round z, then x round x, then y round y, as Unity does.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg) };
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		/// <summary>
		/// The angles Euler would take to give this rotation, each in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Wrap(x / Deg), Wrap(y / Deg), Wrap(z / Deg));
			}
		}

		static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion { q = a.q * b.q };
		}

		public static Vector3 operator *(Quaternion r, Vector3 v)
		{
			N.Vector3 t = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(t.X, t.Y, t.Z);
		}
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

		public Vector2 center
		{
			get { return new Vector2(x + width / 2, y + height / 2); }
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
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

	public struct Matrix4x4
	{
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		/// <summary>
		/// 1 for zero or more, as in Unity.
		/// </summary>
		public static float Sign(float f)
		{
			return f >= 0 ? 1 : -1;
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}
	}
}
