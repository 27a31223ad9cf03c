// Stands in for the host CAD program's profile entities; the host is not on these machines.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// One entity of a profile's geometry. Length gives back EndStation - StartStation until a test sets it.
	/// Grades are rise over run.
	/// </summary>
	public abstract class ProfileEntity
	{
		private double? _length;

		protected ProfileEntity(ProfileEntityType entityType)
		{
			EntityType = entityType;
		}

		public int EntityId { get; set; }

		/// <summary>Set by each kind's constructor; settable.</summary>
		public ProfileEntityType EntityType { get; set; }

		public ProfileEntityConstraintType Constraint1 { get; set; }

		public EntityVerticalConstraintType Constraint2 { get; set; }

		public double StartStation { get; set; }

		public double EndStation { get; set; }

		public double StartElevation { get; set; }

		public double EndElevation { get; set; }

		/// <summary>
		/// The host's length is read-only and follows the entity's geometry; here a set value
		/// sticks even if StartStation or EndStation change later.
		/// </summary>
		public double Length
		{
			get { return _length ?? EndStation - StartStation; }
			set { _length = value; }
		}

		public double HighestDesignSpeed { get; set; }

		public int EntityBefore { get; set; }

		public int EntityAfter { get; set; }

		public double MinimumKValueHSD { get; set; }

		public double MinimumKValuePSD { get; set; }

		public double MinimumKValueSSD { get; set; }
	}

	public class ProfileTangent : ProfileEntity
	{
		public ProfileTangent()
			: base(ProfileEntityType.Tangent)
		{
		}

		public double Grade { get; set; }

		public double ThroughPoint1Station { get; set; }

		public double ThroughPoint1Elevation { get; set; }

		public double ThroughPoint2Station { get; set; }

		public double ThroughPoint2Elevation { get; set; }
	}

	public class ProfileCircular : ProfileEntity
	{
		public ProfileCircular()
			: base(ProfileEntityType.Circular)
		{
		}

		public VerticalCurveType CurveType { get; set; }

		public double GradeChange { get; set; }

		public double Radius { get; set; }

		public double K { get; set; }

		public double M { get; set; }

		public double GradeIn { get; set; }

		public double GradeOut { get; set; }

		public double HighLowPointStation { get; set; }

		public double HighLowPointElevation { get; set; }

		public double PVIStation { get; set; }

		public double PVIElevation { get; set; }

		public double TangentOffsetAtPVI { get; set; }
	}

	public class ProfileParabolaAsymmetric : ProfileEntity
	{
		public ProfileParabolaAsymmetric()
			: base(ProfileEntityType.ParabolaAsymmetric)
		{
		}

		public VerticalCurveType CurveType { get; set; }

		public double K { get; set; }

		public double AsymmetricLength1 { get; set; }

		public double AsymmetricLength2 { get; set; }

		public double GradeIn { get; set; }

		public double GradeOut { get; set; }

		public double GradeChange { get; set; }

		public double HighLowPointStation { get; set; }

		public double HighLowPointElevation { get; set; }

		public double PVIStation { get; set; }

		public double PVIElevation { get; set; }

		public double TangentOffsetAtPVI { get; set; }
	}

	public class ProfileParabolaSymmetric : ProfileEntity
	{
		public ProfileParabolaSymmetric()
			: base(ProfileEntityType.ParabolaSymmetric)
		{
		}

		public VerticalCurveType CurveType { get; set; }

		public double Radius { get; set; }

		public double K { get; set; }

		public double M { get; set; }

		public double GradeIn { get; set; }

		public double GradeOut { get; set; }

		public double GradeChange { get; set; }

		public double GradeAtThroughPoint1 { get; set; }

		public double GradeAtThroughPoint2 { get; set; }

		public double HighLowPointStation { get; set; }

		public double HighLowPointElevation { get; set; }

		public double PVIStation { get; set; }

		public double PVIElevation { get; set; }

		public double TangentOffsetAtPVI { get; set; }

		public double ThroughPoint1Station { get; set; }

		public double ThroughPoint1Elevation { get; set; }

		public double ThroughPoint2Station { get; set; }

		public double ThroughPoint2Elevation { get; set; }

		public double ThroughPoint3Station { get; set; }

		public double ThroughPoint3Elevation { get; set; }
	}

	/// <summary>The entities of a profile, in the order they were added.</summary>
	public class ProfileEntityCollection : IEnumerable<ProfileEntity>
	{
		private readonly List<ProfileEntity> _entities = new List<ProfileEntity>();

		public ProfileEntityCollection()
		{
		}

		public ProfileEntityCollection(IEnumerable<ProfileEntity> entities)
		{
			_entities.AddRange(entities);
		}

		public int Count
		{
			get { return _entities.Count; }
		}

		public ProfileEntity this[int index]
		{
			get { return _entities[index]; }
			set { _entities[index] = value; }
		}

		/// <summary>
		/// Stores what it is given, with no check of stations, order or EntityBefore and
		/// EntityAfter links; the host's collection creates its entities through methods such as
		/// AddFixedTangent.
		/// </summary>
		public void Add(ProfileEntity entity)
		{
			_entities.Add(entity);
		}

		public IEnumerator<ProfileEntity> GetEnumerator()
		{
			return _entities.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
