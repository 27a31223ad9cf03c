// Stands in for the host CAD program's alignment sub-entities; the host is not on these machines.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>One line, arc or spiral inside an alignment entity.</summary>
	public abstract class AlignmentSubEntity : AlignmentCurve
	{
		protected AlignmentSubEntity(AlignmentSubEntityType subEntityType)
		{
			SubEntityType = subEntityType;
		}

		/// <summary>Set by each kind's constructor; settable.</summary>
		public AlignmentSubEntityType SubEntityType { get; set; }

		public string CurveGroupIndex { get; set; }

		public string CurveGroupSubEntityIndex { get; set; }
	}

	public class AlignmentSubEntityLine : AlignmentSubEntity
	{
		public AlignmentSubEntityLine()
			: base(AlignmentSubEntityType.Line)
		{
		}

		public double Direction { get; set; }

		public Point2d MidPoint { get; set; }

		public Point2d PassThroughPoint1 { get; set; }

		public Point2d PassThroughPoint2 { get; set; }

		/// <summary>A tangent has no radius: 0.</summary>
		internal override double RadiusAt(double station)
		{
			return 0;
		}
	}

	public class AlignmentSubEntityArc : AlignmentSubEntity
	{
		public AlignmentSubEntityArc()
			: base(AlignmentSubEntityType.Arc)
		{
		}

		public bool ReverseCurve { get; set; }

		public double DirectionAtPoint1 { get; set; }

		public double DirectionAtPoint2 { get; set; }

		public Point2d PassThroughPoint1 { get; set; }

		public Point2d PassThroughPoint2 { get; set; }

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

		public Point2d PIPoint { get; set; }

		internal override double RadiusAt(double station)
		{
			// Radius comes back for any station, even outside StartStation..EndStation; only
			// AlignmentEntity.RadiusAt checks Holds before calling.
			return Radius;
		}
	}

	public class AlignmentSubEntitySpiral : AlignmentSubEntity
	{
		public AlignmentSubEntitySpiral()
			: base(AlignmentSubEntityType.Spiral)
		{
		}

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

		/// <summary>Curvature linear in station between RadiusIn and RadiusOut (see AlignmentCurve.SpiralRadiusAt).</summary>
		internal override double RadiusAt(double station)
		{
			// When StartStation equals EndStation, t is 0, so the result is RadiusIn (or 0 if
			// RadiusIn is 0 or infinite) at any station.
			return SpiralRadiusAt(RadiusIn, RadiusOut, StartStation, EndStation, station);
		}
	}
}
