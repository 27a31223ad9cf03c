// Stands in for the host CAD program's point objects, which are not on these machines.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	public class CogoPoint : Entity
	{
		public uint PointNumber { get; set; }

		public string PointName { get; set; }

		public string RawDescription { get; set; }

		public double MarkerRotation { get; set; }

		public Point3d Location { get; set; }
	}

	public class PointGroup : Entity
	{
		public PointGroup()
		{
			PointNumbers = new List<uint>();
		}

		public bool IsOutOfDate { get; set; }

		/// <summary>The numbers of the group's points; null makes GetPointNumbers give null.</summary>
		public List<uint> PointNumbers { get; set; }

		public uint[] GetPointNumbers()
		{
			return PointNumbers == null ? null : PointNumbers.ToArray();
		}
	}
}
