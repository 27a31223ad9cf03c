// Stands in for the host CAD program's site and sample line objects, which are not on these machines.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	public class Site : Entity
	{
		public Site()
		{
			AlignmentIds = new List<ObjectId>();
			ParcelIds = new List<ObjectId>();
		}

		/// <summary>The ids GetAlignmentIds gives.</summary>
		public List<ObjectId> AlignmentIds { get; set; }

		/// <summary>The ids GetParcelIds gives.</summary>
		public List<ObjectId> ParcelIds { get; set; }

		public ObjectIdCollection GetAlignmentIds()
		{
			return new ObjectIdCollection(AlignmentIds ?? new List<ObjectId>());
		}

		public ObjectIdCollection GetParcelIds()
		{
			return new ObjectIdCollection(ParcelIds ?? new List<ObjectId>());
		}
	}

	public class SampleLineGroup : Entity
	{
	}

	public class SampleLine : Entity
	{
		public SampleLine()
		{
			Vertices = new List<SampleLineVertex>();
		}

		public double Station { get; set; }

		public List<SampleLineVertex> Vertices { get; set; }
	}

	public class SampleLineVertex
	{
		public Point3d Location { get; set; }
	}
}
