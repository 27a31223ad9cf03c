/*
 * Holds one alignment's data as it comes from a binary stream: scalar settings, design speeds,
 * child offset-alignment handles, profiles, sample line groups, station samples and typed geometry
 * entities. Read and Write use one field order: the base item first, then flags, handles,
 * stations, strings, enum names as text, the offset info and count-prefixed lists. A change to one
 * of them must be matched in the other. Clear empties the lists and, when asked, restores defaults
 * through Initialize, which resets this class before the base. The station samples drive the
 * closed test, the bounding box and the AsVesper export, which also carries design speeds and each
 * profile's samples.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.CVE.Data.Vesper;
using Ignytion.Math.Core;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Civil 3D Alignment class.  This class is straight from Civil 3D without modification.  We can't modify the C3D classes so we create these
	/// as holder classes for later use with all of our business logic.
	/// </summary>
	public class CivAlignment : CivItem
	{
		#region Members

		/// <summary>
		/// The lists are readonly and the properties below hand them out directly, so callers fill
		/// them in place; within this class only Read adds to them and Clear empties them.
		/// </summary>
		private readonly List<string> _profileNames = new List<string>();
		private readonly List<CivAlignmentEntity> _entities = new List<CivAlignmentEntity>();
		private readonly List<CivDesignSpeed> _designSpeeds = new List<CivDesignSpeed>();
		private readonly List<CivProfile> _profiles = new List<CivProfile>();
		/// <summary>
		/// Child offset alignments are kept only as handles, with the static and dynamic kinds in
		/// separate lists that are serialized one after the other.
		/// </summary>
		private readonly List<long> _staticChildOffsetAlignmentHandles = new List<long>();
		private readonly List<long> _dynamicChildOffsetAlignmentHandles = new List<long>();
		private readonly List<CivSamplelineGroup> _sampleLineGroups = new List<CivSamplelineGroup>();
		private readonly List<CivAlignmentStationSample> _stationSamples = new List<CivAlignmentStationSample>();

		#endregion

		#region Properties

		/// <summary>
		/// Hard coded Item Type.
		/// </summary>
		public override CivItemType ItemType { get { return CivItemType.Alignment; } }

		/// <summary>
		/// The localized format string gets the header name as its only argument, {0}; ShortName
		/// below works the same way.
		/// </summary>
		public override string FullName { get { return string.Format(Localizer.Get("RefNameFullCivilAlignment"), Head.Name); } }

		public override string ShortName { get { return string.Format(Localizer.Get("RefNameShortCivilAlignment"), Head.Name); } }

		public override bool CanVisualize { get { return true; } }

		public IList<string> ProfileNames { get { return _profileNames; } }

		public List<CivAlignmentEntity> Entities { get { return _entities; } }

		public IList<CivDesignSpeed> DesignSpeeds { get { return _designSpeeds; } }

		public IList<CivProfile> Profiles { get { return _profiles; } }

		public IList<long> StaticChildOffsetAlignmentHandles { get { return _staticChildOffsetAlignmentHandles; } }

		public IList<long> DynamicChildOffsetAlignmentHandles { get { return _dynamicChildOffsetAlignmentHandles; } }

		public IList<CivSamplelineGroup> SampleLineGroups { get { return _sampleLineGroups; } }

		public IList<CivAlignmentStationSample> StationSamples { get { return _stationSamples; } }

		/// <summary>
		/// The setter is private: the instance is created once in the constructor, then reset in
		/// place by Initialize and filled in place by Read, and it is never replaced.
		/// </summary>
		public CivOffsetAlignmentInfo OffsetAlignmentInfo { get; private set; } 
		
		public CivAlignmentType AlignmentType { get; set; }

		public CivAlignmentCreationType AlignmentCreationType { get; set; }

		public bool IsSiteless { get; set; }

		public bool HasRoundabout { get; set; }

		public bool IsOffsetAlignment { get; set; }

		public bool UseDesignCheckSet { get; set; }

		public bool UseDesignCriteriaFile { get; set; }

		public bool UseDesignSpeed { get; set; }

		public long SiteHandle { get; set; }

		public long DesignCheckSetHandle { get; set; }

		public double StartingStation { get; set; }

		public double EndingStation { get; set; }

		public double Length { get; set; }

		public double StationIndexIncrement { get; set; }

		public double ReferencePointStation { get; set; }

		public Vec2D ReferencePoint { get; set; }

		public string StyleName { get; set; }

		public string CriteriaFileName { get; set; }

		public string DesignCheckSetName { get; set; }

		public bool IsClosed
		{
			get
			{
				// Fewer than two samples cannot form a loop. Otherwise the first and last
				// coordinates are compared exactly, so samples (0,0), (10,0), (0,0) count as
				// closed, while end points that differ only by rounding count as open.
				if (_stationSamples.Count <= 1) return false;
				return _stationSamples[0].Coordinate == _stationSamples[_stationSamples.Count - 1].Coordinate;
			}
		}

		/// <summary>
		/// Site this alignment is in.  Can be null
		/// </summary>
		public CivSite FromSite { get; set; }

		#endregion

		#region Constructor and Initialization

		/// <summary>
		/// Constructor.
		/// </summary>
		public CivAlignment()
		{
			// This must run before Initialize, because Initialize calls Initialize on this object.
			OffsetAlignmentInfo = new CivOffsetAlignmentInfo();

			Initialize();
		}

		/// <summary>
		/// Initialize values.
		/// </summary>
		private void Initialize()
		{
			// The fields are reset in a fixed order: this class's scalars, then the offset info,
			// the reconstructed and process data, and last the base.
			AlignmentType = CivAlignmentType.Undefined;
			AlignmentCreationType = CivAlignmentCreationType.Undefined;
			IsSiteless = false;
			HasRoundabout = false;
			IsOffsetAlignment = false;
			UseDesignCheckSet = false;
			UseDesignCriteriaFile = false;
			UseDesignSpeed = false;
			StartingStation = 0;
			EndingStation = 0;
			Length = 0;
			SiteHandle = 0;
			DesignCheckSetHandle = 0;
			StationIndexIncrement = 0;
			ReferencePointStation = 0;
			ReferencePoint = Vec2D.Zero;
			StyleName = null;
			CriteriaFileName = null;
			DesignCheckSetName = null;

			OffsetAlignmentInfo.Initialize();

			InitializeReconstructedData();
			InitializeProcessData();
			base.Initialize();
		}

		private void InitializeReconstructedData()
		{
			// FromSite is reconstructed after loading rather than read from the stream, so it is
			// reset here and not in Read.
			FromSite = null;

			base.InitializeReconstructedData();
		}

		private void InitializeProcessData()
		{
			// Adds nothing of its own and only forwards to the base.
			base.InitializeProcessData();
		}

		protected override void Dispose(bool disposing)
		{
			// The Disposed flag stops a second call from disposing profiles twice; when disposing
			// is false, only the flag is set.
			if (!Disposed)
			{
				if (disposing)
				{
					// Profiles are disposed before Clear drops them from the list, since after
					// that this object holds no reference to them.
					foreach (var p in _profiles)
					{
						p.Dispose();
					}

					// Passing false empties the lists without resetting scalar values, which would
					// be pointless for a disposed object.
					Clear(false);
				}
				Disposed = true;
			}
		}

		public override void Clear(bool initialize)
		{
			_designSpeeds.Clear();
			_profiles.Clear();
			_staticChildOffsetAlignmentHandles.Clear();
			_dynamicChildOffsetAlignmentHandles.Clear();
			_sampleLineGroups.Clear();
			_profileNames.Clear();
			_stationSamples.Clear();

			// Each entity drops its own sub-entities before the entity list itself is emptied.
			foreach (var e in Entities)
			{
				e.Clear();
			}
			_entities.Clear();

			ClearReconstructedData(initialize);
			ClearProcessData(initialize);

			// With initialize false, scalar values such as stations and flags keep their last
			// values and only the collections are emptied. Initialize runs both the reconstructed
			// and process resets again.
			if (initialize)
			{
				Initialize();
			}

			base.Clear(initialize);
		}

		public override void ClearReconstructedData(bool initialize)
		{
			// FromSite is set back to null only when initialize is true; otherwise the base alone
			// clears its part.
			if (initialize)
			{
				InitializeReconstructedData();
			}

			base.ClearReconstructedData(initialize);
		}

		public override void ClearProcessData(bool initialize)
		{
			if (initialize)
			{
				InitializeProcessData();
			}

			base.ClearProcessData(initialize);
		}

		#endregion

		#region IO

		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			// The base fields come first in the stream, matching Write.
			base.Read(br, parameters, parent);

			IsSiteless = br.ReadBoolean();
			HasRoundabout = br.ReadBoolean();
			IsOffsetAlignment = br.ReadBoolean();
			UseDesignCheckSet = br.ReadBoolean();
			UseDesignCriteriaFile = br.ReadBoolean();
			UseDesignSpeed = br.ReadBoolean();
			SiteHandle = br.ReadInt64();
			DesignCheckSetHandle = br.ReadInt64();
			StartingStation = br.ReadDouble();
			EndingStation = br.ReadDouble();
			Length = br.ReadDouble();
			StationIndexIncrement = br.ReadDouble();
			ReferencePointStation = br.ReadDouble();
			ReferencePoint = IoHelper.ReadVec2D(br);
			StyleName = IoHelper.ReadString(br);
			CriteriaFileName = IoHelper.ReadString(br);
			DesignCheckSetName = IoHelper.ReadString(br);
			// Enums are stored by name and parsed back with Enum.Parse, so a name with no matching
			// member throws ArgumentException, and renaming a member makes older streams
			// unreadable.
			AlignmentType = (CivAlignmentType)Enum.Parse(typeof(CivAlignmentType), IoHelper.ReadString(br));
			AlignmentCreationType = (CivAlignmentCreationType)Enum.Parse(typeof(CivAlignmentCreationType), IoHelper.ReadString(br));
			OffsetAlignmentInfo.Read(br);
			// Read appends to the existing lists without clearing them, so call it on a new or
			// cleared object or the items will be duplicated.
			IoHelper.Read(br, _designSpeeds);
			IoHelper.Read(br, _staticChildOffsetAlignmentHandles);
			IoHelper.Read(br, _dynamicChildOffsetAlignmentHandles);
			// Each collection is preceded by an Int32 count; profiles also receive the export
			// parameters and this alignment as their parent.
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				var p = new CivProfile();
				p.Read(br, parameters, this);
				_profiles.Add(p);
			}
			count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				var g = new CivSamplelineGroup();
				g.Read(br);
				_sampleLineGroups.Add(g);
			}
			count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				var s = new CivAlignmentStationSample();
				s.Read(br);
				_stationSamples.Add(s);
			}
			count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				// Each entity is stored as its type name followed by its body. For example, the
				// name SpiralCurveSpiral creates a CivAlignmentEntitySCS before its own Read runs.
				// A name with no case here, such as Undefined, falls back to the base class, which
				// reads only the base fields.
				var eType = (CivAlignmentEntityType)Enum.Parse(typeof(CivAlignmentEntityType), IoHelper.ReadString(br));
				CivAlignmentEntity e;
				switch (eType)
				{
					case CivAlignmentEntityType.Arc:
						e = new CivAlignmentEntityArc();
						break;
					case CivAlignmentEntityType.CurveSpiral:
						e = new CivAlignmentEntityCS();
						break;
					case CivAlignmentEntityType.CurveSpiralSpiral:
						e = new CivAlignmentEntityCSS();
						break;
					case CivAlignmentEntityType.Line:
						e = new CivAlignmentEntityLine();
						break;
					case CivAlignmentEntityType.LineSpiral:
						e = new CivAlignmentEntityTS();
						break;
					case CivAlignmentEntityType.Spiral:
						e = new CivAlignmentEntitySpiral();
						break;
					case CivAlignmentEntityType.SpiralCurve:
						e = new CivAlignmentEntitySC();
						break;
					case CivAlignmentEntityType.SpiralCurveSpiral:
						e = new CivAlignmentEntitySCS();
						break;
					case CivAlignmentEntityType.SpiralCurveSpiralCurveSpiral:
						e = new CivAlignmentEntitySCSCS();
						break;
					case CivAlignmentEntityType.SpiralCurveSpiralSpiralCurveSpiral:
						e = new CivAlignmentEntitySCSSCS();
						break;
					case CivAlignmentEntityType.SpiralLine:
						e = new CivAlignmentEntityST();
						break;
					case CivAlignmentEntityType.SpiralSpiral:
						e = new CivAlignmentEntitySS();
						break;
					case CivAlignmentEntityType.SpiralSpiralCurve:
						e = new CivAlignmentEntitySSC();
						break;
					case CivAlignmentEntityType.SpiralSpiralCurveSpiralSpiral:
						e = new CivAlignmentEntitySSCSS();
						break;
					case CivAlignmentEntityType.SpiralLineSpiral:
						e = new CivAlignmentEntitySTS();
						break;
					case CivAlignmentEntityType.CurveLineCurve:
						e = new CivAlignmentEntityCTC();
						break;
					case CivAlignmentEntityType.CurveCurveReverseCurve:
						e = new CivAlignmentEntityCCRC();
						break;
					case CivAlignmentEntityType.CurveReverseCurve:
						e = new CivAlignmentEntityCRC();
						break;
					case CivAlignmentEntityType.MultipleSegments:
						e = new CivAlignmentEntityMultipleSegments();
						break;
					default:
						e = new CivAlignmentEntity();
						break;
				}
				e.Read(br);
				_entities.Add(e);
			}
		}

		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			// The order here must match Read exactly, since the stream carries no field tags.
			bw.Write(IsSiteless);
			bw.Write(HasRoundabout);
			bw.Write(IsOffsetAlignment);
			bw.Write(UseDesignCheckSet);
			bw.Write(UseDesignCriteriaFile);
			bw.Write(UseDesignSpeed);
			bw.Write(SiteHandle);
			bw.Write(DesignCheckSetHandle);
			bw.Write(StartingStation);
			bw.Write(EndingStation);
			bw.Write(Length);
			bw.Write(StationIndexIncrement);
			bw.Write(ReferencePointStation);
			IoHelper.Write(bw, ReferencePoint);
			IoHelper.Write(bw, StyleName);
			IoHelper.Write(bw, CriteriaFileName);
			IoHelper.Write(bw, DesignCheckSetName);
			// Enum values go out as their names, which Read parses back with Enum.Parse.
			IoHelper.Write(bw, AlignmentType.ToString());
			IoHelper.Write(bw, AlignmentCreationType.ToString());
			OffsetAlignmentInfo.Write(bw);
			IoHelper.Write(bw, _designSpeeds);
			IoHelper.Write(bw, _staticChildOffsetAlignmentHandles);
			IoHelper.Write(bw, _dynamicChildOffsetAlignmentHandles);
			bw.Write(_profiles.Count);
			foreach (var p in _profiles)
			{
				p.Write(bw);
			}
			bw.Write(_sampleLineGroups.Count);
			foreach (var g in _sampleLineGroups)
			{
				g.Write(bw);
			}
			bw.Write(_stationSamples.Count);
			foreach (var s in _stationSamples)
			{
				s.Write(bw);
			}
			bw.Write(_entities.Count);
			foreach (var e in _entities)
			{
				// The entity's type name goes ahead of its body, so Read can pick the matching
				// class before reading it.
				IoHelper.Write(bw, e.EntityType.ToString());
				e.Write(bw);
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// Compute the boundary of this item based on its own extents.
		/// </summary>
		/// <returns></returns>
		public override Boundary ComputeBoundary()
		{
			// With no station samples, the stored Boundary is set to null and returned. Otherwise
			// a new Boundary grows to take in every sample coordinate: samples at (0,0) and
			// (30,-5) give a box from (0,-5) to (30,0). The result is kept in the Boundary
			// property as well as returned.
			if (_stationSamples.Count == 0)
			{
				Boundary = null;
			}
			else
			{
				Boundary = new Boundary();
				foreach (var s in _stationSamples)
				{
					Boundary.Apply(s.Coordinate);
				}
			}

			return Boundary;
		}

		/// <summary>
		/// Gets entity with matching id number.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public CivAlignmentEntity GetEntityById(long id)
		{
			// Returns the first entity in list order with that id, or null. Uniqueness of ids is
			// not checked, so duplicates resolve to the earliest one.
			return _entities.FirstOrDefault(entity => entity.EntityId == id);
		}

		/// <summary>
		/// Gets StationSample at specified station.
		/// </summary>
		/// <param name="station"></param>
		/// <returns></returns>
		public CivAlignmentStationSample GetSampleAtStation(double station)
		{
			// The match uses exact double equality: a query of 100.0 misses a sample stored at
			// 100.0000001, and the method returns null.
			return _stationSamples.FirstOrDefault(sample => sample.Station == station);
		}

		/// <summary>
		/// Gets StationSample after specified station.
		/// </summary>
		/// <param name="station"></param>
		/// <returns></returns>
		public CivAlignmentStationSample GetSampleAfterStation(double station)
		{
			// Returns the first sample in list order whose station is greater than the query. This
			// is the next sample only when samples are in ascending station order: with stations
			// 0, 20 and 40, a query of 25 gives 40 and a query of 40 gives null.
			return _stationSamples.FirstOrDefault(sample => sample.Station > station);
		}

		#endregion

		#region Output

		public override string AsText()
		{
			var sb = new StringBuilder();

			// The dump begins with the base item's text, then counts, then scalars; the detailed
			// sections below appear only when their collection is non-empty.
			sb.Append(base.AsText() + "\n--- Item Data ---\n");
			sb.AppendFormat("# Station Samples     : {0}\n", _stationSamples.Count);
			sb.AppendFormat("# Entities            : {0}\n", _entities.Count);
			sb.AppendFormat("# Profiles            : {0}\n", _profiles.Count);
			sb.AppendFormat("# Sample Line Groups  : {0}\n", _sampleLineGroups.Count);
			sb.AppendFormat("# SChild OffAlgn IDs  : {0}\n", _staticChildOffsetAlignmentHandles.Count);
			sb.AppendFormat("# DChild OffAlgn IDs  : {0}\n", _dynamicChildOffsetAlignmentHandles.Count);
			sb.AppendFormat("AlignmentType         : {0}\n", AlignmentType);
			sb.AppendFormat("AlignmentCreationType : {0}\n", AlignmentCreationType);
			sb.AppendFormat("UseDesignCheckSet     : {0}\n", UseDesignCheckSet);
			sb.AppendFormat("UseDesignCriteria     : {0}\n", UseDesignCriteriaFile);
			sb.AppendFormat("UseDesignSpeed        : {0}\n", UseDesignSpeed);
			sb.AppendFormat("IsSiteless            : {0}\n", IsSiteless);
			// The site lines are written only for alignments that belong to a site, and they read
			// the name through FromSite.
			if (!IsSiteless)
			{
				sb.AppendFormat("Site Parent           : {0}\n", FromSite.Head.Name);
				sb.AppendFormat("Site Handle           : {0}\n", SiteHandle);
			}
			sb.AppendFormat("DesignCheckSetHandle  : {0}\n", DesignCheckSetHandle);
			sb.AppendFormat("HasRoundabout         : {0}\n", HasRoundabout);
			sb.AppendFormat("IsOffsetAlignment     : {0}\n", IsOffsetAlignment);
			sb.AppendFormat("Station Start/End     : {0} / {1}\n", StartingStation, EndingStation);
			sb.AppendFormat("Length                : {0}\n", Length);
			sb.AppendFormat("StationIndexIncrement : {0}\n", StationIndexIncrement);
			sb.AppendFormat("ReferencePointStation : {0}\n", ReferencePointStation);
			sb.AppendFormat("ReferencePoint        : {0}\n", ReferencePoint);
			sb.AppendFormat("StyleName             : {0}\n", StyleName);
			sb.AppendFormat("CriteriaFilename      : {0}\n", CriteriaFileName);
			sb.AppendFormat("DesignCheckSetName    : {0}\n", DesignCheckSetName);
			// The offset details are appended only when the alignment is flagged as an offset
			// alignment.
			if (IsOffsetAlignment)
			{
				sb.Append(OffsetAlignmentInfo.AsText());
			}
			if (_designSpeeds.Count > 0)
			{
				sb.Append("\n--- Design Speeds ---\n");
				for (int i = 0; i < _designSpeeds.Count; i++)
				{
					sb.AppendFormat("[{0}] {1}, {2}, {3}, {4}\n", i, _designSpeeds[i].Station, _designSpeeds[i].Value, _designSpeeds[i].SpeedNumber, _designSpeeds[i].Comment);
				}
			}
			if (_sampleLineGroups.Count > 0)
			{
				for (int i = 0; i < _sampleLineGroups.Count; i++)
				{
					sb.AppendFormat("\n--- Sample Line Group {0} (index {1}) ---\n", i, _sampleLineGroups[i].Index);
					sb.AppendFormat("# Lines        : {0}\n", _sampleLineGroups[i].SampleLines.Count);
					sb.AppendFormat("Name           : {0}\n", _sampleLineGroups[i].Name);
					sb.AppendFormat("DisplayName    : {0}\n", _sampleLineGroups[i].DisplayName);
					sb.AppendFormat("Description    : {0}\n", _sampleLineGroups[i].Description);
					for (int j = 0; j < _sampleLineGroups[i].SampleLines.Count; j++)
					{
						sb.AppendFormat("\n   --- Sample Line {0} @ Station {1} (index {2}) ---\n", j, _sampleLineGroups[i].SampleLines[j].Station, _sampleLineGroups[i].SampleLines[j].Index );
						sb.AppendFormat("   # Vertices  : {0}\n", _sampleLineGroups[i].SampleLines[j].Vertices.Count);
						sb.AppendFormat("   Name        : {0}\n", _sampleLineGroups[i].SampleLines[j].Name);
						sb.AppendFormat("   DisplayName : {0}\n", _sampleLineGroups[i].SampleLines[j].DisplayName);
						sb.AppendFormat("   Description : {0}\n", _sampleLineGroups[i].SampleLines[j].Description);
						for (int k = 0; k < _sampleLineGroups[i].SampleLines[j].Vertices.Count; k++)
						{
							sb.AppendFormat("   [{0}] {1}\n", k, _sampleLineGroups[i].SampleLines[j].Vertices[k].ToString());
						}
					}
				}
			}
			if (_entities.Count > 0)
			{
				var index = 0;
				foreach (var e in _entities)
				{
					// Entities are labelled by their position in the list, not by EntityId, which
					// may differ.
					sb.AppendFormat("\n--- Entity (index {0} - this is not the ID!) ---\n", index);
					sb.Append(e.AsText());
					index++;
				}
			}
			if (_stationSamples.Count > 0)
			{
				sb.Append("\n--- Station Samples ---\n");
				var index = 0;
				foreach (var s in _stationSamples)
				{
					sb.AppendFormat("[{0}]\n", index);
					sb.Append(s.AsText());
					index++;
				}
			}

			return sb.ToString();
		}

		public VesperAlignment AsVesper()
		{
			// With no station samples there is nothing to draw, so null is returned instead of an
			// empty alignment.
			if (_stationSamples.Count == 0)
			{
				return null;
			}

			var vesper = new VesperAlignment {Name = Head.Name, NumberOfEntities = _entities.Count, StartStation = StartingStation, EndStation = EndingStation };

			foreach (var s in _stationSamples)
			{
				// Each sample becomes a 3D point with its station, radius and bearing; the
				// sub-entity type is passed as the number from AsUniqueNumber.
				vesper.Points.Add(new VesperAlignmentPointData(new Vec3D(s.Coordinate), s.Station, s.AlignmentRadius, s.Bearing, s.AlignmentSubEntityType.AsUniqueNumber(), s.IsAlignmentSubEntityStartOrEnd));
			}

			var parentSiteName = string.Empty;
			var parentSiteHandle = string.Empty;
			// Siteless alignments export empty strings for the parent site name and handle.
			if (!IsSiteless)
			{
				parentSiteName = FromSite.Head.Name;
				parentSiteHandle = FromSite.Head.UniqueHandle;
			}

			// The tag takes the sampling intervals for tangents, curves and spirals from the
			// root's export parameters, not from this alignment.
			var vesperAlignment = new VesperTagCivil3DAlignment(Head.Name, Head.Description, Head.UniqueHandle, Head.LayerName, parentSiteName, parentSiteHandle, _entities.Count, AlignmentType.AsUniqueNumber(), IsOffsetAlignment, UseDesignSpeed, StartingStation, EndingStation, Length, Root.Parameters.AlignmentIntervalTangent, Root.Parameters.AlignmentIntervalCurve, Root.Parameters.AlignmentIntervalSpiral);
			foreach (var s in _designSpeeds)
			{
				vesperAlignment.DesignSpeeds.Add(new VesperAlignmentDesignSpeedData(s.SpeedNumber, s.Station, s.Value, s.Comment ));
			}
			vesper.Elements.Add(vesperAlignment);

			// Each profile tag, with one point per profile sample including grade and profile
			// radius, is nested under the alignment tag, not added to the top-level elements.
			foreach (var p in _profiles)
			{
				var vesperProfile = new VesperTagCivil3DProfile(p.Head.Name, p.Entities.Count, p.StartingStation, p.EndingStation, p.Length, p.Offset );
				foreach (var s in p.StationSamples)
				{
					vesperProfile.Points.Add(new VesperProfilePointData(new Vec3D(s.Coordinate), s.Station, s.AlignmentRadius, s.Bearing, s.AlignmentSubEntityType.AsUniqueNumber(), s.IsAlignmentSubEntityStartOrEnd, s.ProfileRadius, s.Grade, s.ProfileEntityType.AsUniqueNumber(), s.IsProfileEntityStartOrEnd ));
				}
				vesperAlignment.Elements.Add(vesperProfile);
			}

			return vesper;
		}

		#endregion
	}
}
