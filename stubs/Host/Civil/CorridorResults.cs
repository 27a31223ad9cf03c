// Stands in for the host CAD program's applied corridor results, which are not on these machines.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	public class AppliedSubassembly
	{
		/// <summary>The baseline the subassembly hangs from; calculated points convert through it.</summary>
		public Baseline BaselineHookedTo { get; set; }

		public ObjectId SubassemblyId { get; set; }

		public ObjectId CorridorId { get; set; }

		/// <summary>X = station, Y = offset, Z = elevation, relative to the baseline.</summary>
		public Point3d OriginStationOffsetElevationToBaseline { get; set; }
	}

	public class CalculatedPoint
	{
		public CalculatedPoint()
		{
			CorridorCodes = new CodeCollection();
		}

		public ObjectId CorridorId { get; set; }

		public AppliedSubassembly SubassemblyBelongedTo { get; set; }

		public Vector3d NormalToSubassembly { get; set; }

		public Point3d StationOffsetElevationToSubassembly { get; set; }

		public Vector3d NormalToBaseline { get; set; }

		public Point3d StationOffsetElevationToBaseline { get; set; }

		public CodeCollection CorridorCodes { get; set; }
	}

	public class CalculatedPointCollection : List<CalculatedPoint>
	{
	}

	public class CalculatedLink
	{
		public CalculatedLink()
		{
			CalculatedPoints = new CalculatedPointCollection();
			CorridorCodes = new CodeCollection();
		}

		public ObjectId CorridorId { get; set; }

		public AppliedSubassembly SubassemblyBelongedTo { get; set; }

		public CalculatedPointCollection CalculatedPoints { get; set; }

		public CodeCollection CorridorCodes { get; set; }
	}

	public class CalculatedShape
	{
		public CalculatedShape()
		{
			CorridorCodes = new CodeCollection();
		}

		public ObjectId CorridorId { get; set; }

		public AppliedSubassembly SubassemblyBelongedTo { get; set; }

		public double Area { get; set; }

		public CodeCollection CorridorCodes { get; set; }
	}
}
