// Stands in for the host CAD program's twelve kinds of alignment entity; the host is not on these machines.
// The class names are the host's: the extraction library dispatches on the runtime type's name.
// Each constructor sets EntityType to the kind's usual type; a test may set another type the kind can report.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	public class AlignmentLine : AlignmentEntity
	{
		public AlignmentLine()
			: base(AlignmentEntityType.Line)
		{
		}

		public AlignmentLineConstraintType Constraint2 { get; set; }

		public double Direction { get; set; }

		public string CurveGroupIndex { get; set; }

		public string CurveGroupSubEntityIndex { get; set; }

		public Point2d MidPoint { get; set; }

		public Point2d PassThroughPoint1 { get; set; }

		public Point2d PassThroughPoint2 { get; set; }

		/// <summary>A tangent has no radius: 0 (sub-entities, when set, answer first).</summary>
		internal override double RadiusAt(double station)
		{
			// RadiusAt is internal to this stub, not a member of the host's public class; with
			// SubEntities set, a station none of them holds throws ArgumentOutOfRangeException
			// instead of giving 0.
			return SubEntityCount > 0 ? base.RadiusAt(station) : 0;
		}
	}

	public class AlignmentArc : AlignmentEntity
	{
		public AlignmentArc()
			: base(AlignmentEntityType.Arc)
		{
		}

		public AlignmentArcConstraintType Constraint2 { get; set; }

		public string CurveGroupIndex { get; set; }

		public string CurveGroupSubEntityIndex { get; set; }

		public bool ReverseCurve { get; set; }

		public double DirectionAtPoint1 { get; set; }

		public double DirectionAtPoint2 { get; set; }

		public Point2d PassThroughPoint1 { get; set; }

		public Point2d PassThroughPoint2 { get; set; }

		public Point2d PassThroughPoint3 { get; set; }

		public double PIStation { get; set; }

		public bool Clockwise { get; set; }

		public bool GreaterThan180 { get; set; }

		public double ChordDirection { get; set; }

		public double ChordLength { get; set; }

		public double DeflectedAngle { get; set; }

		public double Delta { get; set; }

		public double MidOrdinate { get; set; }

		public double MinimumRadius { get; set; }

		public double Radius { get; set; }

		public double ExternalSecant { get; set; }

		public double ExternalTangent { get; set; }

		public double StartDirection { get; set; }

		public double EndDirection { get; set; }

		public Point2d CenterPoint { get; set; }

		internal override double RadiusAt(double station)
		{
			// With no sub-entities, Radius comes back at any station, inside the station range or
			// not.
			return SubEntityCount > 0 ? base.RadiusAt(station) : Radius;
		}
	}

	public class AlignmentSpiral : AlignmentEntity
	{
		public AlignmentSpiral()
			: base(AlignmentEntityType.Spiral)
		{
		}

		public AlignmentSpiralConstraintType Constraint2 { get; set; }

		public string CurveGroupIndex { get; set; }

		public string CurveGroupSubEntityIndex { get; set; }

		public bool Compound { get; set; }

		public double A { get; set; }

		public double K { get; set; }

		public double P { get; set; }

		public double ShortTangent { get; set; }

		public double LongTangent { get; set; }

		public double RadiusIn { get; set; }

		public double RadiusOut { get; set; }

		public double StartDirection { get; set; }

		public double EndDirection { get; set; }

		public double TotalX { get; set; }

		public double TotalY { get; set; }

		public double Delta { get; set; }

		public double MinimumTransitionLength { get; set; }

		public double SPIAngle { get; set; }

		public double SPIStation { get; set; }

		public Point2d RadialPoint { get; set; }

		public Point2d SPIPoint { get; set; }

		public SpiralCurveType CurveType { get; set; }

		public SpiralDirectionType Direction { get; set; }

		public SpiralType SpiralDefinition { get; set; }

		internal override double RadiusAt(double station)
		{
			// Example: RadiusIn 0, RadiusOut 100, stations 0 to 50: at station 25 the curvature is
			// 0.005 and 200 comes back; at station 0 it is 0 and so is the result.
			return SubEntityCount > 0 ? base.RadiusAt(station) : SpiralRadiusAt(RadiusIn, RadiusOut, StartStation, EndStation, station);
		}
	}

	/// <summary>Spiral-curve-spiral group; also reports Spiral, CurveSpiral, SpiralCurve or SpiralSpiral.</summary>
	public class AlignmentSCS : AlignmentEntity
	{
		/// <summary>
		/// The named SpiralIn, Arc and SpiralOut feed no radius: with SubEntities empty, RadiusAt
		/// falls through to AlignmentCurve and throws InvalidOperationException, as for every kind
		/// here without its own override.
		/// </summary>
		public AlignmentSCS()
			: base(AlignmentEntityType.SpiralCurveSpiral)
		{
		}

		public AlignmentSCSConstraintType Constraint2 { get; set; }

		public AlignmentSubEntitySpiral SpiralIn { get; set; }

		public AlignmentSubEntityArc Arc { get; set; }

		public AlignmentSubEntitySpiral SpiralOut { get; set; }
	}

	/// <summary>Spiral-tangent-spiral group; also reports LineSpiral, SpiralLine or SpiralSpiral.</summary>
	public class AlignmentSTS : AlignmentEntity
	{
		public AlignmentSTS()
			: base(AlignmentEntityType.SpiralLineSpiral)
		{
		}

		public AlignmentSTSConstraintType Constraint2 { get; set; }

		public AlignmentSubEntitySpiral SpiralIn { get; set; }

		public AlignmentSubEntityLine Tangent { get; set; }

		public AlignmentSubEntitySpiral SpiralOut { get; set; }
	}

	/// <summary>Spiral-spiral-curve-spiral-spiral group; also reports SpiralSpiralCurve or CurveSpiralSpiral.</summary>
	public class AlignmentSSCSS : AlignmentEntity
	{
		public AlignmentSSCSS()
			: base(AlignmentEntityType.SpiralSpiralCurveSpiralSpiral)
		{
		}

		public AlignmentSSCSSConstraintType Constraint2 { get; set; }

		public AlignmentSubEntitySpiral Spiral1 { get; set; }

		public AlignmentSubEntitySpiral Spiral2 { get; set; }

		public AlignmentSubEntityArc Arc { get; set; }

		public AlignmentSubEntitySpiral Spiral3 { get; set; }

		public AlignmentSubEntitySpiral Spiral4 { get; set; }
	}

	public class AlignmentSCSCS : AlignmentEntity
	{
		public AlignmentSCSCS()
			: base(AlignmentEntityType.SpiralCurveSpiralCurveSpiral)
		{
		}

		public AlignmentSubEntitySpiral Spiral1 { get; set; }

		public AlignmentSubEntityArc Arc1 { get; set; }

		public AlignmentSubEntitySpiral Spiral2 { get; set; }

		public AlignmentSubEntityArc Arc2 { get; set; }

		public AlignmentSubEntitySpiral Spiral3 { get; set; }
	}

	public class AlignmentSCSSCS : AlignmentEntity
	{
		public AlignmentSCSSCS()
			: base(AlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiral)
		{
		}

		public AlignmentSCSSCSConstraintType Constraint2 { get; set; }

		public AlignmentSubEntitySpiral Spiral1 { get; set; }

		public AlignmentSubEntityArc Arc1 { get; set; }

		public AlignmentSubEntitySpiral Spiral2 { get; set; }

		public AlignmentSubEntitySpiral Spiral3 { get; set; }

		public AlignmentSubEntityArc Arc2 { get; set; }

		public AlignmentSubEntitySpiral Spiral4 { get; set; }
	}

	public class AlignmentMultipleSegments : AlignmentEntity
	{
		public AlignmentMultipleSegments()
			: base(AlignmentEntityType.MultipleSegments)
		{
		}

		public AlignmentMultipleSegmentsConstraintType Constraint2 { get; set; }
	}

	/// <summary>Curve-tangent-curve group.</summary>
	public class AlignmentCTC : AlignmentEntity
	{
		public AlignmentCTC()
			: base(AlignmentEntityType.CurveLineCurve)
		{
		}

		public AlignmentCTCConstraintType Constraint2 { get; set; }

		public AlignmentSubEntityArc Arc1 { get; set; }

		public AlignmentSubEntityLine Tangent { get; set; }

		public AlignmentSubEntityArc Arc2 { get; set; }
	}

	/// <summary>Curve-reverse-curve group.</summary>
	public class AlignmentCRC : AlignmentEntity
	{
		public AlignmentCRC()
			: base(AlignmentEntityType.CurveReverseCurve)
		{
		}

		public AlignmentCRCConstraintType Constraint2 { get; set; }

		public AlignmentSubEntityArc Arc1 { get; set; }

		public AlignmentSubEntityArc Arc2 { get; set; }
	}

	/// <summary>Curve-curve-reverse-curve group.</summary>
	public class AlignmentCCRC : AlignmentEntity
	{
		public AlignmentCCRC()
			: base(AlignmentEntityType.CurveCurveReverseCurve)
		{
		}

		public AlignmentCCRCConstraintType Constraint2 { get; set; }

		public AlignmentSubEntityArc Arc1 { get; set; }

		public AlignmentSubEntityArc Arc2 { get; set; }

		public AlignmentSubEntityArc Arc3 { get; set; }
	}
}
