// Stands in for the host CAD program's geometry types, which are not on these machines.
namespace Autodesk.AutoCAD.Geometry
{
	public struct Point2d
	{
		public Point2d(double x, double y)
			: this()
		{
			X = x;
			Y = y;
		}

		public double X { get; private set; }

		public double Y { get; private set; }
	}

	/// <summary>
	/// Holds only coordinates; AutoCAD's Point3d also has methods and operators, such as
	/// DistanceTo, that this stub lacks.
	/// </summary>
	public struct Point3d
	{
		public Point3d(double x, double y, double z)
			: this()
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; private set; }

		public double Y { get; private set; }

		public double Z { get; private set; }
	}

	public struct Vector2d
	{
		public Vector2d(double x, double y)
			: this()
		{
			X = x;
			Y = y;
		}

		public double X { get; private set; }

		public double Y { get; private set; }
	}

	public struct Vector3d
	{
		public Vector3d(double x, double y, double z)
			: this()
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; private set; }

		public double Y { get; private set; }

		public double Z { get; private set; }
	}
}
