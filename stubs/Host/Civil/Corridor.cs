// Stands in for the host CAD program's corridor objects, which are not on these machines.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	public class Corridor : Entity
	{
		public Corridor()
		{
			Baselines = new BaselineCollection();
			FeatureLineCodeInfos = new List<FeatureLineCodeInfo>();
		}

		public bool IsOutOfDate { get; set; }

		public bool RebuildAutomatic { get; set; }

		public double MaximumTriangleSideLength { get; set; }

		public string CodeSetStyleName { get; set; }

		public List<FeatureLineCodeInfo> FeatureLineCodeInfos { get; set; }

		public BaselineCollection Baselines { get; set; }
	}

	public enum CorridorBaselineType
	{
		Corridor,
		WidthParameters,
		Wall
	}

	public class BaselineCollection : List<Baseline>
	{
	}

	/// <summary>
	/// A corridor baseline. Positions and directions are worked out through the alignment that
	/// <see cref="AlignmentId"/> names (an id made from the alignment object).
	/// </summary>
	public class Baseline
	{
		public Baseline()
		{
			BaselineRegions = new List<BaselineRegion>();
			Stations = new List<double>();
		}

		public bool NeedsProcessing { get; set; }

		public ObjectId AlignmentId { get; set; }

		public ObjectId CorridorId { get; set; }

		public ObjectId ProfileId { get; set; }

		public double StartStation { get; set; }

		public double EndStation { get; set; }

		public CorridorBaselineType BaselineType { get; set; }

		public List<BaselineRegion> BaselineRegions { get; set; }

		/// <summary>The stations SortedStations gives, in any order.</summary>
		public List<double> Stations { get; set; }

		public double[] SortedStations()
		{
			return BaselineGeometry.Sorted(Stations);
		}

		/// <summary>X = station, Y = offset, Z = elevation; gives the drawing point.</summary>
		public Point3d StationOffsetElevationToXYZ(Point3d stationOffsetElevation)
		{
			return BaselineGeometry.ToXyz(AlignmentId, stationOffsetElevation);
		}

		/// <summary>The unit direction of the baseline (in plan, Z = 0) at the station.</summary>
		public Vector3d GetDirectionAtStation(double station)
		{
			return BaselineGeometry.DirectionAt(AlignmentId, station);
		}

		/// <summary>
		/// The first applied assembly of the first region whose StartStation..EndStation holds the
		/// station; null when no region holds it or that region has none.
		/// </summary>
		public AppliedAssembly GetAppliedAssemblyAtStation(double station)
		{
			if (BaselineRegions == null)
			{
				return null;
			}
			var region = BaselineRegions.FirstOrDefault(r => r != null && r.StartStation <= station && station <= r.EndStation);
			if (region == null || region.AppliedAssemblies == null || region.AppliedAssemblies.Count == 0)
			{
				return null;
			}
			return region.AppliedAssemblies[0];
		}
	}

	/// <summary>
	/// An offset baseline. Positions and directions are worked out through the alignment that
	/// <see cref="AlignmentId"/> names, with stations of that alignment.
	/// </summary>
	public class OffsetBaseline
	{
		public OffsetBaseline()
		{
			Stations = new List<double>();
		}

		public ObjectId AlignmentId { get; set; }

		public ObjectId CorridorId { get; set; }

		public ObjectId ProfileId { get; set; }

		public double StartStation { get; set; }

		public double EndStation { get; set; }

		public CorridorBaselineType BaselineType { get; set; }

		/// <summary>The stations SortedStations gives, in any order.</summary>
		public List<double> Stations { get; set; }

		/// <summary>Added to a station of this baseline to give the main baseline's station.</summary>
		public double StationShiftToMainBaseline { get; set; }

		public double[] SortedStations()
		{
			return BaselineGeometry.Sorted(Stations);
		}

		public double OffsetBaselineStationToMainBaselineStation(double station)
		{
			return station + StationShiftToMainBaseline;
		}

		/// <summary>X = station, Y = offset, Z = elevation; gives the drawing point.</summary>
		public Point3d StationOffsetElevationToXYZ(Point3d stationOffsetElevation)
		{
			return BaselineGeometry.ToXyz(AlignmentId, stationOffsetElevation);
		}

		/// <summary>The unit direction of the baseline (in plan, Z = 0) at the station.</summary>
		public Vector3d GetDirectionAtStation(double station)
		{
			return BaselineGeometry.DirectionAt(AlignmentId, station);
		}
	}

	public class BaselineRegion
	{
		public BaselineRegion()
		{
			AppliedAssemblies = new AppliedAssemblyCollection();
			Stations = new List<double>();
			AdditionalStationList = new List<double>();
		}

		public bool NeedsProcessing { get; set; }

		public ObjectId AssemblyId { get; set; }

		public ObjectId CorridorId { get; set; }

		public double StartStation { get; set; }

		public double EndStation { get; set; }

		public AppliedAssemblyCollection AppliedAssemblies { get; set; }

		/// <summary>The stations SortedStations gives, in any order.</summary>
		public List<double> Stations { get; set; }

		/// <summary>The stations AdditionalStations gives, in the order set.</summary>
		public List<double> AdditionalStationList { get; set; }

		public double[] SortedStations()
		{
			return BaselineGeometry.Sorted(Stations);
		}

		public double[] AdditionalStations()
		{
			return AdditionalStationList == null ? new double[0] : AdditionalStationList.ToArray();
		}
	}

	public class AppliedAssemblyCollection : List<AppliedAssembly>
	{
	}

	public class AppliedAssembly
	{
		public ObjectId AssemblyId { get; set; }

		public ObjectId CorridorId { get; set; }
	}

	/// <summary>
	/// The feature lines of one baseline, grouped by code.
	/// </summary>
	public class BaselineFeatureLines
	{
		public BaselineFeatureLines()
		{
			FeatureLineCollectionMap = new List<FeatureLineCollection>();
		}

		public ObjectId CorridorId { get; set; }

		public bool IsMainBaseline { get; set; }

		public ObjectId OffsetAlignmentId { get; set; }

		public string HardcodedOffsetBaselineName { get; set; }

		public List<FeatureLineCollection> FeatureLineCollectionMap { get; set; }
	}

	/// <summary>
	/// The corridor feature lines of one code.
	/// </summary>
	public class FeatureLineCollection : List<CorridorFeatureLine>
	{
		public ObjectId CorridorId { get; set; }

		public FeatureLineCodeInfo FeatureLineCodeInfo { get; set; }
	}

	public class CorridorFeatureLine
	{
		public CorridorFeatureLine()
		{
			FeatureLinePoints = new List<FeatureLinePoint>();
		}

		public string CodeName { get; set; }

		public ObjectId CorridorId { get; set; }

		public List<FeatureLinePoint> FeatureLinePoints { get; set; }
	}

	public class FeatureLinePoint
	{
		public bool IsBreak { get; set; }

		public double Station { get; set; }

		public Point3d XYZ { get; set; }
	}

	public class FeatureLineCodeInfo
	{
		public string CodeName { get; set; }

		public bool IsConnect { get; set; }
	}
}
