// Replaces a part of the outside math library Ignytion, which can't be had here.
using System.Globalization;

namespace Ignytion.Math.Core
{
	/// <summary>
	/// A mutable three-dimensional vector; == compares the values exactly.
	/// </summary>
	public struct Vec3D
	{
		public Vec3D(double x, double y, double z)
			: this()
		{
			X = x;
			Y = y;
			Z = z;
		}

		public Vec3D(Vec3D other)
			: this(other.X, other.Y, other.Z)
		{
		}

		public static Vec3D Zero
		{
			get { return new Vec3D(0.0, 0.0, 0.0); }
		}

		public double X { get; set; }

		public double Y { get; set; }

		public double Z { get; set; }

		/// <summary>
		/// True when every component of a and b differs by no more than epsilon.
		/// </summary>
		public static bool ApproxEqual(Vec3D a, Vec3D b, double epsilon)
		{
			return System.Math.Abs(a.X - b.X) <= epsilon && System.Math.Abs(a.Y - b.Y) <= epsilon &&
				System.Math.Abs(a.Z - b.Z) <= epsilon;
		}

		public static bool operator ==(Vec3D a, Vec3D b)
		{
			return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
		}

		public static bool operator !=(Vec3D a, Vec3D b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vec3D && this == (Vec3D)obj;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
		}
	}
}
