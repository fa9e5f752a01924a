// Stand-in for the Unity engine (not the engine): a rotation, with Unity's Euler order (Z, then X,
// then Y), its math done by System.Numerics.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A zero forward gives NaN components here, since Normalize divides by a zero length; Unity
	/// instead returns the identity rotation.
	/// </summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion(System.Numerics.Quaternion.Identity);

		internal Quaternion(System.Numerics.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		internal System.Numerics.Quaternion numerics
		{
			get { return new System.Numerics.Quaternion(x, y, z, w); }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion(System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.Normalize(axis.numerics), angle * Mathf.Deg2Rad));
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(System.Numerics.Quaternion.Inverse(q.numerics));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			System.Numerics.Vector3 f = System.Numerics.Vector3.Normalize(forward.numerics);
			System.Numerics.Vector3 r = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.Cross(System.Numerics.Vector3.UnitY, f));
			System.Numerics.Vector3 u = System.Numerics.Vector3.Cross(f, r);
			System.Numerics.Matrix4x4 m = new System.Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion(System.Numerics.Quaternion.CreateFromRotationMatrix(m));
		}

		/// <summary>
		/// Degrees from 0 to 360, undoing Euler.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float ex = (float)Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
				float ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360), Mathf.Repeat(ey * Mathf.Rad2Deg, 360), Mathf.Repeat(ez * Mathf.Rad2Deg, 360));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.numerics * b.numerics);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			return new Vector3(System.Numerics.Vector3.Transform(v.numerics, q.numerics));
		}
	}
}
