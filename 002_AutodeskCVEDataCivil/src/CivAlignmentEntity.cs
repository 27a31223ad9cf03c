/*
 * Base type for one alignment geometry entity: start and end stations and points, length, highest
 * design speed, neighbouring entity ids, one constraint and an ordered list of sub-entities.
 * EntityType is virtual and returns Undefined here. The owner writes that name ahead of each
 * entity and uses it to pick the class to create before Read. Read and Write share one field
 * order, ending with a count-prefixed list of sub-entities, each tagged by its type name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Civil 3D AlignmentEntity class.  This class is straight from Civil 3D without modification.  We can't modify the C3D classes so we create these
	/// as holder classes for later use with all of our business logic.
	/// </summary>
	public class CivAlignmentEntity
	{
		/// <summary>
		/// A class that does not override this is written as Undefined, so the owner's reader
		/// restores it as this base type.
		/// </summary>
		public virtual CivAlignmentEntityType EntityType { get { return CivAlignmentEntityType.Undefined; } }

		public bool ExtractionFailed { get; set; }
		public long EntityId { get; set; }
		public long EntityBefore { get; set; }
		public long EntityAfter { get; set; }
		public CivAlignmentEntityConstraintType Constraint1 { get; set; }
		public List<CivAlignmentSubEntity> SubEntities { get { return _subEntities; } }
		public CivAlignmentSubEntity FirstSubEntity
		{
			get
			{
				// Both FirstSubEntity and LastSubEntity return null when there are no
				// sub-entities; with one, they return the same object.
				return _subEntities.Count > 0 ? _subEntities[0] : null;
			}
		}
		public CivAlignmentSubEntity LastSubEntity
		{
			get
			{
				return _subEntities.Count > 0 ? _subEntities[_subEntities.Count-1]  : null;
			}
		}
		public double StartStation { get; set; }
		public double EndStation { get; set; }
		public Vec2D StartPoint { get; set; }
		public Vec2D EndPoint { get; set; }
		public double Length { get; set; }
		public double HighestDesignSpeed { get; set; }

		private readonly List<CivAlignmentSubEntity> _subEntities = new List<CivAlignmentSubEntity>();

		//////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////
		#region Constructor and initialization

		public CivAlignmentEntity()
		{
			Initialize();
		}

		private void Initialize()
		{
			StartPoint = new Vec2D();
			EndPoint = new Vec2D();
			// Both neighbour ids hold -1 until they are set or read from a stream.
			EntityBefore = -1;
			EntityAfter = -1;
			Constraint1 = CivAlignmentEntityConstraintType.Undefined;
		}

		public void Clear()
		{
			// Only the sub-entity list is emptied; stations, points and ids keep their values.
			_subEntities.Clear();
		}

		#endregion

		//////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////
		#region io

		public virtual void Read(BinaryReader br)
		{
			// Fields are read in the same order Write writes them. Sub-entities are appended, so
			// reading twice into one object adds to the list.
			StartStation = br.ReadDouble();
			EndStation = br.ReadDouble();
			Length = br.ReadDouble();
			HighestDesignSpeed = br.ReadDouble();
			StartPoint = IoHelper.ReadVec2D(br);
			EndPoint = IoHelper.ReadVec2D(br);
			ExtractionFailed = br.ReadBoolean();
			EntityId = br.ReadInt64();
			EntityBefore = br.ReadInt64();
			EntityAfter = br.ReadInt64();
			Constraint1 = (CivAlignmentEntityConstraintType)System.Enum.Parse(typeof(CivAlignmentEntityConstraintType), IoHelper.ReadString(br));
			var count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				// The stored name selects the Arc, Line or Spiral class; any other name falls back
				// to the base sub-entity.
				var sType = (CivAlignmentSubEntityType)System.Enum.Parse(typeof(CivAlignmentSubEntityType), IoHelper.ReadString(br));
				CivAlignmentSubEntity e;
				switch (sType)
				{
					case CivAlignmentSubEntityType.Arc:
						e = new CivAlignmentSubEntityArc();
						break;
					case CivAlignmentSubEntityType.Line:
						e = new CivAlignmentSubEntityLine();
						break;
					case CivAlignmentSubEntityType.Spiral:
						e = new CivAlignmentSubEntitySpiral();
						break;
					default:
						e = new CivAlignmentSubEntity();
						break;
				}
				e.Read(br);
				_subEntities.Add(e);
			}
		}

		public virtual void Write(BinaryWriter bw)
		{
			bw.Write(StartStation);
			bw.Write(EndStation);
			bw.Write(Length);
			bw.Write(HighestDesignSpeed);
			IoHelper.Write(bw, StartPoint);
			IoHelper.Write(bw, EndPoint);
			bw.Write(ExtractionFailed);
			bw.Write(EntityId);
			bw.Write(EntityBefore);
			bw.Write(EntityAfter);
			// The constraint is stored by name so Read can parse it back with Enum.Parse.
			IoHelper.Write(bw, Constraint1.ToString());
			bw.Write(_subEntities.Count);
			foreach (var e in _subEntities)
			{
				IoHelper.Write(bw, e.SubEntityType.ToString());
				e.Write(bw);
			}
		}

		#endregion

		//////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////
		#region Output Functions

		public virtual string AsText()
		{
			var sb = new StringBuilder();

			// A failed extraction returns only a marker line and skips every field.
			if (ExtractionFailed)
			{
				return "   ***** EXTRACTION FAILED ON THIS SUBENTITY *****\n";
			}

			sb.AppendFormat("# SubEntities            : {0}\n", _subEntities.Count);
			sb.AppendFormat("EntityType               : {0}\n", EntityType);
			sb.AppendFormat("EntityId/Before/After    : {0} / {1} / {2}\n", EntityId, EntityBefore, EntityAfter);
			sb.AppendFormat("ConstraintType           : {0}\n", Constraint1);
			sb.AppendFormat("Start/End Station        : {0} / {1}\n", StartStation, EndStation);
			sb.AppendFormat("Length                   : {0}\n", Length);
			sb.AppendFormat("HighestDesignSpeed       : {0}\n", HighestDesignSpeed);
			sb.AppendFormat("StartPoint               : {0}\n", StartPoint);
			sb.AppendFormat("EndPoint                 : {0}\n", EndPoint);

			return sb.ToString();
		}

		/// <summary>
		/// Lists each sub-entity under a 0-based index header; AsText does not include these.
		/// </summary>
		public virtual string SubEntitiesAsText()
		{
			var sb = new StringBuilder();

			var index = 0;
			foreach (var sub in _subEntities)
			{
				sb.AppendFormat("\n   --- SubEntity {0} ---\n", index);
				sb.Append(sub.AsText());
				index++;
			}

			return sb.ToString();
		}

		#endregion
	}
}
