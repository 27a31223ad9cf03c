/*
 * Models one corridor offset baseline as read from a binary stream. It holds handles to its
 * alignment, corridor and profile, start and end stations on itself and on the main baseline,
 * sampled stations, coordinates and directions, a station-to-main-station dictionary, and a nested
 * featureline collection. Read must consume fields in exactly the order Write emits them. After
 * loading, Reconstruct resolves the handles through Root.Parameters.LookupTable and then passes
 * this object to the featureline collection as its owning offset baseline. AsVesper turns the
 * coordinates into one spline shape and needs the parent chain region, then baseline, then
 * corridor to be present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Autodesk.CVE.Data.Vesper;

using Ignytion.Core.Extensions.DoubleExtensions;
using Ignytion.Math.Core;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class CivCorridorOffsetBaseline
	/// Represents a corridor offset baseline, that is, a baseline that is dependent
	/// on a main corridor baseline.
	/// </summary>
	public class CivCorridorOffsetBaseline : CivItem
	{
		#region Public Properties

		public override CivItemType ItemType { get { return CivItemType.CorridorOffsetBaseline; } }

		/// <summary>
		/// The localized template is formatted with Index, so two offset baselines with the same
		/// Index get the same name.
		/// </summary>
		public override string FullName { get { return String.Format(Localizer.Get("RefNameFullCivilCorridorOffsetBaseline"), Index); } }

		public override string ShortName { get { return String.Format(Localizer.Get("RefNameShortCivilCorridorOffsetBaseline"), Index); } }

		public override Boolean CanVisualize { get { return true; } }

		/// <summary>
		/// These getters hand out the private lists and dictionary themselves, so callers that add
		/// to them change the object's state and what Write serialises.
		/// </summary>
		public IList<Double> Stations { get { return _stations; } }

		/// <summary>
		/// Keyed by Double, so a lookup only hits on an exactly equal station value, and Read's use
		/// of Add throws if the stream repeats a key.
		/// </summary>
		public IDictionary<Double, Double> StationOnMain { get { return _stationOnMain; } }

		public IList<Vec3D> Coordinates { get { return _coordinates; } }

		public IList<Vec3D> Directions { get { return _directions; } }

		public CivCorridorBaselineType BaselineType { get; set; }

		public Int64 AlignmentHandle { get; set; }

		public Int64 CorridorHandle { get; set; }

		public Int64 ProfileHandle { get; set; }

		public String ProfileName { get; set; }

		public Double StartStation { get; set; }

		public Double StartStationOnMain { get; set; }

		public Double EndStation { get; set; }

		public Double EndStationOnMain { get; set; }

		public CivAlignment Alignment { get; set; }

		public CivCorridor Corridor { get; set; }

		public CivFeaturelineCollection RelatedFeaturelines { get { return _relatedFeaturelines; } }

		/// <summary>
		/// Is this object a closed baseline?
		/// </summary>
		public Boolean IsClosed
		{
			get
			{
				// Zero or one coordinate is never closed; otherwise the first and last points are
				// compared with the Vec3D == operator, so coordinates A, B, C, A count as closed.
				if (_coordinates.Count <= 1)
					return false;
				else if (_coordinates[0] == _coordinates[_coordinates.Count - 1])
					return true;
				else
					return false;
			}
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Created once and never replaced; Clear empties these collections in place rather than
		/// allocating new ones.
		/// </summary>
		private readonly List<Vec3D> _coordinates = new List<Vec3D>();

		private readonly List<Vec3D> _directions = new List<Vec3D>();

		private readonly CivFeaturelineCollection _relatedFeaturelines = new CivFeaturelineCollection();

		private readonly Dictionary<Double, Double> _stationOnMain = new Dictionary<Double, Double>();

		private readonly List<Double> _stations = new List<Double>();

		#endregion

		#region Constructors/Deconstructors

		/// <summary>
		/// Constructor 
		/// </summary>
		public CivCorridorOffsetBaseline() : base()
        {
			// Runs the local Initialize, which resets scalars and resolved references before
			// calling the base initializer.
			Initialize();
		}

		/// <summary>
		/// Initialize
		/// </summary>
		private new void Initialize()
		{
			// ProfileName and the lists are not touched here; the lists are emptied by Clear
			// instead.
			BaselineType = CivCorridorBaselineType.None;
			AlignmentHandle = 0;
			CorridorHandle = 0;
			ProfileHandle = 0;
			StartStation = 0;
			StartStationOnMain = 0;
			EndStation = 0;
			EndStationOnMain = 0;

			InitializeReconstructedData();
			InitializeProcessData();

			base.Initialize();
		}

		/// <summary>
		/// Initialize reconstructed data
		/// </summary>
		private void InitializeReconstructedData()
		{
			// Alignment and Corridor are only filled by Reconstruct, so they read null until it
			// runs.
			Alignment = null;
			Corridor = null;

			base.InitializeReconstructedData();
		}

		/// <summary>
		/// Initialize processed data
		/// </summary>
		private void InitializeProcessData()
		{
			base.InitializeProcessData();
		}

		/// <summary>
		/// Dispose function
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(Boolean disposing)
		{
			// The Disposed flag makes a second call a no-op; managed cleanup through Clear(false)
			// only happens when disposing is true.
			if (!Disposed)
			{
				if (disposing)
				{
					Clear(false);
				}
				Disposed = true;
			}
		}

		/// <summary>
		/// Clear
		/// </summary>
		public override void Clear(Boolean initialize)
		{
			// Own collections are emptied first, then the nested collection with the same flag,
			// then resolved and process data; Initialize runs only when initialize is true, and
			// base.Clear comes last.
			_stations.Clear();
			_stationOnMain.Clear();
			_coordinates.Clear();
			_directions.Clear();
			_relatedFeaturelines.Clear(initialize);

			ClearReconstructedData(initialize);
			ClearProcessData(initialize);

			if (initialize)
				Initialize();

			base.Clear(initialize);
		}

		/// <summary>
		/// Clear reconstructed data
		/// </summary>
		/// <param name="initialize"></param>
		public override void ClearReconstructedData(Boolean initialize)
		{
			// Forwarding into the nested collection drops its resolved references as well, so
			// stale links do not survive a clear of this object.
			_relatedFeaturelines.ClearReconstructedData(initialize);

			if (initialize)
				InitializeReconstructedData();

			base.ClearReconstructedData(initialize);
		}

		/// <summary>
		/// Clear processed data
		/// </summary>
		/// <param name="initialize"></param>
		public override void ClearProcessData(Boolean initialize)
		{
			_relatedFeaturelines.ClearProcessData(initialize);

			if (initialize)
				InitializeProcessData();

			base.ClearProcessData(initialize);
		}

		#endregion

		#region Read/Write

		/// <summary>
		/// Read function
		/// </summary>
		/// <param name="br"></param>
		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			// The base fields come first in the stream; every value below must stay in the same
			// order as in Write or later fields are misread.
			base.Read(br, parameters, parent);

			AlignmentHandle = br.ReadInt64();
			CorridorHandle = br.ReadInt64();
			ProfileHandle = br.ReadInt64();
			StartStation = br.ReadDouble();
			StartStationOnMain = br.ReadDouble();
			EndStation = br.ReadDouble();
			EndStationOnMain = br.ReadDouble();
			ProfileName = IoHelper.ReadString(br);
			// The enum is stored by name; Enum.Parse throws if the string does not match a
			// CivCorridorBaselineType member.
			BaselineType = (CivCorridorBaselineType)Enum.Parse(typeof(CivCorridorBaselineType), IoHelper.ReadString(br));

			IoHelper.Read(br, _stations);
			IoHelper.Read(br, _coordinates);
			IoHelper.Read(br, _directions);
			// Passing this as parent makes the collection's Parent this offset baseline.
			_relatedFeaturelines.Read(br, parameters, this);

			// Stored as a count followed by key/value pairs; C# evaluates arguments left to right,
			// so the key double is read before the value double.
			Int32 count = br.ReadInt32();
			for (Int32 i = 0; i < count; i++)
				_stationOnMain.Add(br.ReadDouble(), br.ReadDouble());
		}

		/// <summary>
		/// Write function
		/// </summary>
		/// <param name="bw"></param>
		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			bw.Write(AlignmentHandle);
			bw.Write(CorridorHandle);
			bw.Write(ProfileHandle);
			bw.Write(StartStation);
			bw.Write(StartStationOnMain);
			bw.Write(EndStation);
			bw.Write(EndStationOnMain);
			IoHelper.Write(bw, ProfileName);
			// Written as the enum name so Read can parse it back with Enum.Parse.
			IoHelper.Write(bw, BaselineType.ToString());

			IoHelper.Write(bw, _stations);
			IoHelper.Write(bw, _coordinates);
			IoHelper.Write(bw, _directions);
			_relatedFeaturelines.Write(bw);

			// Pairs go out in the dictionary's enumeration order; Read rebuilds them by key, so
			// that order does not matter.
			bw.Write(_stationOnMain.Count);
			foreach (KeyValuePair<Double, Double> station in _stationOnMain)
			{
				bw.Write(station.Key);
				bw.Write(station.Value);
			}
		}

		#endregion

		#region Boundary Functions

		/// <summary>
		/// Compute boundary data
		/// </summary>
		/// <returns></returns>
		public override Boundary ComputeBoundary()
		{
			// With no coordinates the result is null even if related featurelines exist; otherwise
			// the box grows over each coordinate and then merges the collection's boundary. The
			// result is also kept in the Boundary property.
			if (_coordinates.Count == 0)
			{
				Boundary = null;
			}
			else
			{
				Boundary = new Boundary();

				foreach (Vec3D point in _coordinates)
					Boundary.Apply(point);

				Boundary.Apply(_relatedFeaturelines.ComputeBoundary());
			}
			return Boundary;
		}

		#endregion

		#region Output

		/// <summary>
		/// Dump text to pass as hover text in Navigator
		/// </summary>
		/// <returns></returns>
		public override String AsText()
		{
			StringBuilder text = new StringBuilder();
			// Hover text: summary counts and scalar fields, then every station with its position,
			// then each dictionary pair with a running index.
			text.Append(base.AsText() + "\n--- Item Data ---\n");
			text.AppendFormat("# Related Featureline Maps      : {0}\n", _relatedFeaturelines.Maps.Count);
			text.AppendFormat("# Coordinates / Directions      : {0} / {1}\n", _coordinates.Count, _directions.Count);
			text.AppendFormat("# Stations                      : {0}\n", _stations.Count);
			text.AppendFormat("# Stations On Main              : {0}\n", _stationOnMain.Count);
			text.AppendFormat("Start/End Station               : {0} / {1}\n", StartStation, EndStation);
			text.AppendFormat("Start/End Station On Main       : {0} / {1}\n", StartStationOnMain, EndStationOnMain);
			text.AppendFormat("BaselineType                    : {0}\n", BaselineType);
			text.AppendFormat("AlignmentHandle                 : {0}\n", AlignmentHandle);
			text.AppendFormat("CorridorHandle                  : {0}\n", CorridorHandle);
			text.AppendFormat("ProfileHandle / Name            : {0} / {1}\n", ProfileHandle, ProfileName);
			text.Append("\n--- Stations ---\n");
			for (Int32 i = 0; i < _stations.Count; i++)
				text.AppendFormat("[{0}] {1}\n", i, _stations[i]);
			text.Append("\n--- Stations On Main ---\n");
			Int32 index = 0;
			foreach (KeyValuePair<Double, Double> station in _stationOnMain)
				text.AppendFormat("[{0}] {1} / {2}\n", index++, station.Key, station.Value);
			return text.ToString();
		}

		#endregion

		#region Processing

		/// <summary>
		/// Reconstruct data
		/// </summary>
		public void Reconstruct()
		{
			// Handles are looked up by their string form; a hit of another type sets Alignment to
			// null through the as cast, and a miss leaves the current value unchanged.
			CivItem item = Root.Parameters.LookupTable.GetByHandle(AlignmentHandle.ToString());
			if (item != null)
				Alignment = item as CivAlignment;

			item = Root.Parameters.LookupTable.GetByHandle(CorridorHandle.ToString());
			if (item != null)
				Corridor = item as CivCorridor;

			// Nested maps and featurelines resolve their own handles against the same table before
			// process data is rebuilt.
			_relatedFeaturelines.Reconstruct(Root.Parameters.LookupTable);

			ReconstructProcessData();
		}

		/// <summary>
		/// Reconstruct process data
		/// </summary>
		public void ReconstructProcessData()
		{
			// Hands the collection a null main baseline and this object as offset baseline, so its
			// ParentOffsetBaseline refers back here and ParentBaseline is null.
			_relatedFeaturelines.ReconstructProcessData(null, this);
		}

		#endregion

		#region Converters

		/// <summary>
		/// Convert the corridor offset baseline to a VesperShape
		/// </summary>
		/// <returns></returns>
		public VesperShape AsVesper()
		{
			// Check for bad data
			if (_coordinates.Count <= 1)
				return null;

			// The shape needs the region, baseline and corridor indexes and names, so any break or
			// wrong type in the parent chain yields null instead of a shape.
			CivCorridorBaselineRegion region = Parent as CivCorridorBaselineRegion;
			if (region == null)
				return null;

			CivCorridorBaseline baseline = region.Parent as CivCorridorBaseline;
			if (baseline == null)
				return null;

			CivCorridor corridor = baseline.Parent as CivCorridor;
			if (corridor == null)
				return null;

			// Create a new shape
			VesperShape shape = new VesperShape();

			// Set shape name
			shape.Name = corridor.Head.Name + ",OBL" + Index.ToString();

			// A closed spline repeats no point, so the duplicate last coordinate is skipped; for
			// example 5 coordinates with first equal to last give 4 knots.
			Boolean closed = IsClosed;
			Int32 count = _coordinates.Count;
			if (closed)
				count--;

			// Create knots
			VesperSpline spline = new VesperSpline(closed);
			for (Int32 i = 0; i < count; i++)
				spline.Knots.Add(new VesperSplineKnot(_coordinates[i]));
			shape.Splines.Add(spline);

			// Create shape tag data 
			String alignmentName = String.Empty;
			// The alignment is looked up again from its handle; when nothing of type CivAlignment
			// is found, alignmentName stays empty.
			CivAlignment alignment = Root.Parameters.LookupTable.GetByHandle(AlignmentHandle.ToString()) as CivAlignment;
			if (alignment != null)
				alignmentName = alignment.Head.Name;

			// The tag carries the total knot count, the owning baseline's index, this item's
			// index, the region index, alignment and profile names, the corridor's handle, name
			// and layer, the link codes string and the start and end stations.
			VesperTagCivil3DCorridorBaseLine tag = new VesperTagCivil3DCorridorBaseLine(shape.TotalKnotCount, 1, baseline.Index, Index, region.Index, 0, String.Empty, String.Empty, alignmentName, ProfileName, corridor.Head.UniqueHandle, corridor.Head.Name, corridor.Head.LayerName, Root.Parameters.LinkCodesAsDelimitedString, String.Empty, 0, StartStation, EndStation);
			shape.AddElement(tag);

			// Return shape
			return shape;
		}

		#endregion
	}
}
