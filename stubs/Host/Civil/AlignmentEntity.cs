// Stands in for the host CAD program's alignment entity base and entity collection; the host is not on these machines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
	/// <summary>
	/// One entity of an alignment's geometry. Its sub-entities are the List SubEntities, read through
	/// SubEntityCount and this[int]. The named sub-entity properties of the compound kinds (Arc, SpiralIn, …)
	/// are separate settings, not views of this list.
	/// </summary>
	public abstract class AlignmentEntity : AlignmentCurve
	{
		private List<AlignmentSubEntity> _subEntities = new List<AlignmentSubEntity>();

		protected AlignmentEntity(AlignmentEntityType entityType)
		{
			EntityType = entityType;
		}

		public int EntityId { get; set; }

		/// <summary>Set by each kind's constructor to the kind's usual type; settable.</summary>
		public AlignmentEntityType EntityType { get; set; }

		public AlignmentEntityConstraintType Constraint1 { get; set; }

		public int EntityBefore { get; set; }

		public int EntityAfter { get; set; }

		public List<AlignmentSubEntity> SubEntities
		{
			get { return _subEntities; }
			set { _subEntities = value ?? new List<AlignmentSubEntity>(); }
		}

		public int SubEntityCount
		{
			get { return _subEntities.Count; }
		}

		public AlignmentSubEntity this[int index]
		{
			get { return _subEntities[index]; }
		}

		/// <summary>
		/// The radius of the first sub-entity that holds the station; with no sub-entities, the kind's own
		/// radius (see the overrides).
		/// </summary>
		internal override double RadiusAt(double station)
		{
			foreach (AlignmentSubEntity subEntity in _subEntities)
			{
				if (subEntity != null && subEntity.Holds(station)) return subEntity.RadiusAt(station);
			}
			if (_subEntities.Count > 0) throw new ArgumentOutOfRangeException("station", station, "No sub-entity holds this station.");
			return base.RadiusAt(station);
		}
	}

	/// <summary>The entities of an alignment, in the order they were added.</summary>
	public class AlignmentEntityCollection : IEnumerable<AlignmentEntity>
	{
		private readonly List<AlignmentEntity> _entities = new List<AlignmentEntity>();

		public AlignmentEntityCollection()
		{
		}

		public AlignmentEntityCollection(IEnumerable<AlignmentEntity> entities)
		{
			_entities.AddRange(entities);
		}

		public int Count
		{
			get { return _entities.Count; }
		}

		public AlignmentEntity this[int index]
		{
			get { return _entities[index]; }
			set { _entities[index] = value; }
		}

		public void Add(AlignmentEntity entity)
		{
			_entities.Add(entity);
		}

		public IEnumerator<AlignmentEntity> GetEnumerator()
		{
			return _entities.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
