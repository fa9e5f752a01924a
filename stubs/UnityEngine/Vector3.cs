// Stand-in for the Unity engine (not the engine): a point or direction, its math done by System.Numerics.
namespace UnityEngine
{
	/// <summary>
	/// Arithmetic, length and clamped Lerp convert to System.Numerics.Vector3 and back; unlike
	/// Unity's Vector3, this stub defines no == operator.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 up = new Vector3(0, 1, 0);
		public static readonly Vector3 right = new Vector3(1, 0, 0);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(System.Numerics.Vector3 v) : this(v.X, v.Y, v.Z)
		{
		}

		internal System.Numerics.Vector3 numerics
		{
			get { return new System.Numerics.Vector3(x, y, z); }
		}

		public float magnitude
		{
			get { return numerics.Length(); }
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(System.Numerics.Vector3.Lerp(a.numerics, b.numerics, Mathf.Clamp01(t)));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.numerics + b.numerics);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.numerics - b.numerics);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.numerics);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.numerics * d);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return new Vector3(a.numerics * d);
		}
	}
}
