// Stands in for the Unity engine and is not the engine: its value types, with only the members
// that the scripts in src/ and the Player call.
using System;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override bool Equals(object other)
		{
			if (!(other is Color)) return false;
			Color c = (Color)other;
			return r == c.r && g == c.g && b == c.b && a == c.a;
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(r, g, b, a);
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

		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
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
	}

	/// <summary>
	/// Keeps the Euler angles only; nothing here turns vectors.
	/// </summary>
	public struct Quaternion
	{
		private Vector3 angles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3(x, y, z) };
		}

		/// <summary>
		/// Returns the angles as they were set, each wrapped into 0 to 360, so -90 comes back as
		/// 270. Unity instead works them out from the rotation, so it can return a different but
		/// equal set of angles, for example once x passes 90.
		/// </summary>
		public Vector3 eulerAngles { get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); } }

		private static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public enum KeyCode { Escape }
}
