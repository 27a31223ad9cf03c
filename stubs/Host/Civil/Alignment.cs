// Stands in for the host CAD program's alignment; the host is not on these machines.
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// An alignment as a test lays it out. Its position geometry is a straight line: StartPoint is the point at
	/// StartingStation and Bearing its direction. Entities, design speeds and the child offset alignments are
	/// data that is given back as set.
	/// </summary>
	public class Alignment : Entity
	{
		private double? _length;
		private AlignmentEntityCollection _entities = new AlignmentEntityCollection();
		private DesignSpeedCollection _designSpeeds = new DesignSpeedCollection();
		private List<ObjectId> _staticChildren = new List<ObjectId>();
		private List<ObjectId> _dynamicChildren = new List<ObjectId>();

		public AlignmentType AlignmentType { get; set; }

		public AlignmentCreationType CreationMode { get; set; }

		public bool IsSiteless { get; set; }

		public ObjectId SiteId { get; set; }

		public bool IsOffsetAlignment { get; set; }

		public OffsetAlignmentInfo OffsetAlignmentInfo { get; set; }

		public ObjectId DesignCheckSetId { get; set; }

		public double StartingStation { get; set; }

		public double EndingStation { get; set; }

		/// <summary>EndingStation - StartingStation until a test sets it.</summary>
		public double Length
		{
			get { return _length ?? EndingStation - StartingStation; }
			set { _length = value; }
		}

		public bool HasRoundabout { get; set; }

		public bool UseDesignCheckSet { get; set; }

		public bool UseDesignCriteriaFile { get; set; }

		public bool UseDesignSpeed { get; set; }

		public string CriteriaFileName { get; set; }

		public Point2d ReferencePoint { get; set; }

		public double ReferencePointStation { get; set; }

		public double StationIndexIncrement { get; set; }

		/// <summary>The point of the alignment at StartingStation (stand-in geometry).</summary>
		public Point2d StartPoint { get; set; }

		/// <summary>
		/// The alignment's direction (stand-in geometry). Angle convention, used by PointLocation: radians,
		/// counter-clockwise from the +X (east) axis, so the direction is (cos, sin) and a positive offset goes
		/// to the right, along (sin, -cos).
		/// </summary>
		public double Bearing { get; set; }

		public AlignmentEntityCollection Entities
		{
			get { return _entities; }
			set { _entities = value ?? new AlignmentEntityCollection(); }
		}

		public DesignSpeedCollection DesignSpeeds
		{
			get { return _designSpeeds; }
			set { _designSpeeds = value ?? new DesignSpeedCollection(); }
		}

		/// <summary>Child offset alignments that do not follow this one's changes (GetChildOffsetAlignmentIds(false)).</summary>
		public List<ObjectId> StaticChildOffsetAlignmentIds
		{
			get { return _staticChildren; }
			set { _staticChildren = value ?? new List<ObjectId>(); }
		}

		/// <summary>Child offset alignments that follow this one's changes (GetChildOffsetAlignmentIds(true)).</summary>
		public List<ObjectId> DynamicChildOffsetAlignmentIds
		{
			get { return _dynamicChildren; }
			set { _dynamicChildren = value ?? new List<ObjectId>(); }
		}

		/// <summary>Sets StartPoint from two coordinates.</summary>
		public void SetStartPoint(double easting, double northing)
		{
			StartPoint = new Point2d(easting, northing);
		}

		/// <summary>
		/// The point at <paramref name="station"/> moved <paramref name="offset"/> to the right (negative: left),
		/// on the straight line from StartPoint along Bearing (convention: see Bearing). Stations outside
		/// [StartingStation, EndingStation] are extended along the same line. <paramref name="bearing"/> gives
		/// back Bearing. The tolerance is not used.
		/// </summary>
		public void PointLocation(double station, double offset, double tolerance, ref double easting, ref double northing, ref double bearing)
		{
			double along = station - StartingStation;
			double cos = System.Math.Cos(Bearing), sin = System.Math.Sin(Bearing);

			easting = StartPoint.X + along * cos + offset * sin;
			northing = StartPoint.Y + along * sin - offset * cos;
			bearing = Bearing;
		}

		/// <summary>
		/// The radius of the entity that holds the station: the first entity in Entities (or, when it has any,
		/// its first sub-entity) with StartStation &lt;= station &lt;= EndStation. An arc gives its Radius, a line 0,
		/// a spiral the radius with curvature linear between RadiusIn and RadiusOut. Throws when no entity
		/// holds the station, or when the one that does carries no radius (a compound kind without sub-entities).
		/// </summary>
		public double GetInstantaneousRadius(double station)
		{
			foreach (AlignmentEntity entity in _entities)
			{
				if (entity != null && entity.Holds(station)) return entity.RadiusAt(station);
			}
			throw new ArgumentOutOfRangeException("station", station, "No alignment entity holds this station.");
		}

		/// <summary>
		/// The child offset alignments: with false the static ones (StaticChildOffsetAlignmentIds), with true the
		/// dynamic ones (DynamicChildOffsetAlignmentIds).
		/// </summary>
		public ObjectIdCollection GetChildOffsetAlignmentIds(bool dynamicChildren)
		{
			return new ObjectIdCollection(dynamicChildren ? _dynamicChildren : _staticChildren);
		}
	}
}
