// Replaces a part of the outside math library Ignytion, which can't be had here.
using Ignytion.Math.Core;

namespace Ignytion.Math.Geometry3D
{
	/// <summary>
	/// An axis-aligned box that grows to take in what is applied to it. It is empty (IsMinMax)
	/// until something is applied.
	/// </summary>
	public class Boundary
	{
		private Vec3D _min = new Vec3D(double.MaxValue, double.MaxValue, double.MaxValue);
		private Vec3D _max = new Vec3D(double.MinValue, double.MinValue, double.MinValue);

		public bool IsMinMax
		{
			get { return _min.X > _max.X; }
		}

		public Vec3D MinVec3D
		{
			get { return _min; }
		}

		public Vec3D MaxVec3D
		{
			get { return _max; }
		}

		public Vec3D MidVec3D
		{
			get { return new Vec3D((_min.X + _max.X) / 2, (_min.Y + _max.Y) / 2, (_min.Z + _max.Z) / 2); }
		}

		public double SizeX
		{
			get { return _max.X - _min.X; }
		}

		public double SizeY
		{
			get { return _max.Y - _min.Y; }
		}

		public double SizeZ
		{
			get { return _max.Z - _min.Z; }
		}

		public void Apply(double x, double y, double z)
		{
			_min = new Vec3D(System.Math.Min(_min.X, x), System.Math.Min(_min.Y, y), System.Math.Min(_min.Z, z));
			_max = new Vec3D(System.Math.Max(_max.X, x), System.Math.Max(_max.Y, y), System.Math.Max(_max.Z, z));
		}

		public void Apply(Vec3D point)
		{
			Apply(point.X, point.Y, point.Z);
		}

		/// <summary>
		/// Takes in another box; a null or empty one changes nothing.
		/// </summary>
		public void Apply(Boundary other)
		{
			if (other == null || other.IsMinMax)
			{
				return;
			}
			Apply(other._min);
			Apply(other._max);
		}
	}
}
