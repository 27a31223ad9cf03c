// Stands in for the host CAD program's pipe network objects, which are not on these machines.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// Empty here; the host's network has members such as GetPipeIds and GetStructureIds, which
	/// code cannot call on this stub.
	/// </summary>
	public class Network : Entity
	{
	}

	/// <summary>
	/// The common base of pipes and structures.
	/// </summary>
	public class Part : Entity
	{
		public string PartDescription { get; set; }

		public string PartSizeName { get; set; }

		public string PartSubType { get; set; }
	}

	public class Pipe : Part
	{
		public ObjectId StartStructureId { get; set; }

		public ObjectId EndStructureId { get; set; }

		public Point3d StartPoint { get; set; }

		public Point3d EndPoint { get; set; }

		public double Bearing { get; set; }

		public double Radius { get; set; }

		public double Slope { get; set; }

		public double InnerDiameterOrWidth { get; set; }

		public double InnerHeight { get; set; }

		public double OuterDiameterOrWidth { get; set; }

		public double OuterHeight { get; set; }

		public double MinimumCover { get; set; }

		public double MaximumCover { get; set; }

		/// <summary>
		/// Settable here and not derived from StartPoint and EndPoint; the host computes these
		/// lengths from the pipe and makes them read-only.
		/// </summary>
		public double Length2DCenterToCenter { get; set; }

		public double Length3DCenterToCenter { get; set; }

		public double Length2DToInsideEdge { get; set; }

		public double Length3DToInsideEdge { get; set; }

		public HoldOnResizeType HoldOnResizeType { get; set; }

		public PipeSubEntityType SubEntityType { get; set; }

		public FlowDirectionType FlowDirection { get; set; }

		public FlowDirectionMethodType FlowDirectionMethod { get; set; }

		public SweptShapeType CrossSectionalShape { get; set; }

		public double EnergyGradeLineUp { get; set; }

		public double EnergyGradeLineDown { get; set; }

		public double HydraulicGradeLineUp { get; set; }

		public double HydraulicGradeLineDown { get; set; }
	}

	public class Structure : Part
	{
		public BoundingShapeType BoundingShape { get; set; }

		public Point3d Position { get; set; }

		public string Cover { get; set; }

		public string Frame { get; set; }

		public string Grate { get; set; }

		public int ConnectedPartCount { get; set; }

		/// <summary>
		/// A stored number that attached pipes do not change; the host's count is read-only and
		/// follows the pipes actually connected.
		/// </summary>
		public int ConnectedPipesCount { get; set; }

		public ObjectId NetworkId { get; set; }

		public string NetworkName { get; set; }

		public double Rotation { get; set; }

		public double Height { get; set; }

		public double FrameHeight { get; set; }

		public double FrameDiameter { get; set; }

		public double WallThickness { get; set; }

		public double FloorThickness { get; set; }

		public double ConeHeight { get; set; }

		public double RimElevation { get; set; }

		public double RimToSumpHeight { get; set; }

		public double SumpDepth { get; set; }

		public double SumpElevation { get; set; }

		public double BarrelPipeClearance { get; set; }

		public double DiameterOrWidth { get; set; }

		public double InnerDiameterOrWidth { get; set; }

		public double Length { get; set; }

		public double InnerLength { get; set; }

		public PartType PartType { get; set; }
	}

	public enum BoundingShapeType
	{
		AllowOpenLoops,
		StrictLoopOnly,
		Rectangle,
		Circle
	}

	public enum PartType
	{
		None,
		Circular,
		HorizontalOval,
		VerticalOval,
		Rectangular,
		Vault,
		Egg,
		HorizontalEllipse,
		VerticalEllipse,
		RedundantIntersection
	}

	public enum HoldOnResizeType
	{
		Slope,
		ElevationDifference,
		Diameter
	}

	public enum PipeSubEntityType
	{
		Curve,
		Entire,
		Line,
		Structure
	}

	public enum FlowDirectionType
	{
		Backward,
		Dynamic,
		Forward
	}

	public enum FlowDirectionMethodType
	{
		Inverts,
		None,
		Loop,
		DatumElevation
	}

	public enum SweptShapeType
	{
		EccentricConic,
		Conic,
		Circle,
		UserDefined,
		Parabola,
		EdgeOffset,
		UserDefinedOffset
	}
}
