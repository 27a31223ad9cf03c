/*
 * Represents one featureline: a code, a corridor handle and an ordered list of points, each built
 * from a flag, a station and a coordinate. Read and Write store the code, the handle, then a point
 * count and the points. After Reconstruct resolves the corridor, GeneratePointsByRegion groups
 * points by corridor region index using the grandparent collection, and IsDuplicateOf compares two
 * featurelines by code and point data. Entries added to DuplicateOf mark the featureline as a
 * duplicate, which turns CanVisualize off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Ignytion.Core.Extensions.DoubleExtensions;
using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class CivFeatureline
	/// </summary>
	public class CivFeatureline : CivItem
	{
		#region Public Properties

		public override CivItemType ItemType { get { return CivItemType.CorridorFeatureline; } }

		public override String FullName { get { return String.Format(Localizer.Get("RefNameFullCivilFeatureline"), Index); } }

		public override String ShortName { get { return String.Format(Localizer.Get("RefNameShortCivilFeatureline"), Index); } }

		public override Boolean CanVisualize
		{
			get
			{
				// Hidden when there is nothing to draw or when it has been recorded as a duplicate
				// of another featureline.
				if (Points.Count == 0 || IsDuplicate)
					return false;
				else
					return true;
			}
		}

		public IList<CivFeaturelinePoint> Points{ get { return _points; } }

		public String Code { get; set; }

		public Int64 CorridorHandle { get; set; }

		public CivCorridor Corridor { get; set; }

		public Boolean IsSinglePoint { get; set; }

		public IDictionary<Int32, IList<CivFeaturelinePoint>> PointsByRegion { get { return _pointsByRegion; } }

		/// <summary>
		/// Becomes true as soon as any featureline is added to the DuplicateOf list.
		/// </summary>
		public Boolean IsDuplicate { get { return _duplicateOf.Count > 0; } }

		public IList<CivFeatureline> DuplicateOf { get { return _duplicateOf; } }

		#endregion

		#region Private Fields

		private readonly List<CivFeaturelinePoint> _points = new List<CivFeaturelinePoint>();

		/// <summary>
		/// In the offset case GeneratePointsByRegion stores _points itself as the value, so that
		/// entry is the same list object as Points, not a copy.
		/// </summary>
		private readonly Dictionary<Int32, IList<CivFeaturelinePoint>> _pointsByRegion = new Dictionary<Int32, IList<CivFeaturelinePoint>>();

		private readonly List<CivFeatureline> _duplicateOf = new List<CivFeatureline>();

		#endregion

		#region Constructors/Deconstructors

		/// <summary>
		/// Constructor
		/// </summary>
		public  CivFeatureline() : base()
        {
			Initialize();
		}

		/// <summary>
		/// Initialize
		/// </summary>
		private new void Initialize()
		{
			// Points are not emptied here; Clear does that before calling Initialize.
			Code = null;
			CorridorHandle = 0;

			InitializeReconstructedData();
			InitializeProcessData();

			base.Initialize();
		}

		/// <summary>
		/// Initialize reconstructed data
		/// </summary>
		private void InitializeReconstructedData()
		{
			Corridor = null;

			base.InitializeReconstructedData();
		}

		/// <summary>
		/// Initialize process data
		/// </summary>
		private void InitializeProcessData()
		{
			IsSinglePoint = false;

			base.InitializeProcessData();
		}

		/// <summary>
		/// Dispose function
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(Boolean disposing)
		{
			// A second call does nothing; Clear(false) empties the points and process data without
			// resetting scalars.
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
			// The points go first, then resolved and process data.
			_points.Clear();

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
			if (initialize)
				InitializeReconstructedData();

			base.ClearReconstructedData(initialize);
		}

		/// <summary>
		/// Clear process data
		/// </summary>
		/// <param name="initialize"></param>
		public override void ClearProcessData(Boolean initialize)
		{
			// Region grouping and duplicate links are dropped even when initialize is false;
			// IsSinglePoint is only reset when it is true.
			_pointsByRegion.Clear();
			_duplicateOf.Clear();

			if (initialize)
				InitializeProcessData();

			base.ClearProcessData(initialize);
		}

		#endregion

		#region Read/Write

		/// <summary>
		/// Read
		/// </summary>
		/// <param name="br"></param>
		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			// Each point is read as a boolean, a double and a vector in that order, which
			// point.Write must emit in the same order.
			base.Read(br, parameters, parent);

			Code = IoHelper.ReadString(br);
			CorridorHandle = br.ReadInt64();

			Int32 count = br.ReadInt32();
			for (Int32 i = 0; i < count; i++)
				_points.Add(new CivFeaturelinePoint(br.ReadBoolean(), br.ReadDouble(), IoHelper.ReadVec3D(br)));
		}

		/// <summary>
		/// Write
		/// </summary>
		/// <param name="bw"></param>
		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			IoHelper.Write(bw, Code);
			bw.Write(CorridorHandle);

			bw.Write(_points.Count);
			foreach (CivFeaturelinePoint point in _points)
				point.Write(bw);
		}

		#endregion

		#region ComputeBoundary

		/// <summary>
		/// Compute boundary
		/// </summary>
		/// <returns></returns>
		public override Boundary ComputeBoundary()
		{
			// With no points the boundary is null; otherwise only each point's Coordinate widens
			// the box.
			if (_points.Count == 0)
			{
				Boundary = null;
			}
			else
			{
				Boundary = new Boundary();

				foreach (CivFeaturelinePoint point in _points)
					Boundary.Apply(point.Coordinate);
			}
			return Boundary;
		}

		#endregion

		#region Output

		/// <summary>
		/// As text
		/// </summary>
		/// <returns></returns>
		public override String AsText()
		{
			StringBuilder text = new StringBuilder();
			// Lists duplicate targets by FullPath, then every point, then each region's points
			// with indexes restarting at zero.
			text.Append(base.AsText() + "\n--- Item Data ---\n");
			text.AppendFormat("# Points              : {0}\n", _points.Count);
			text.AppendFormat("# PointsByRegion      : {0}\n", _pointsByRegion.Count);
			text.AppendFormat("Code                  : {0}\n", Code);
			text.AppendFormat("CorridorHandle        : {0}\n", CorridorHandle);
			text.AppendFormat("IsSinglePoint         : {0}\n", IsSinglePoint);
			text.AppendFormat("IsDuplicate           : {0}\n", IsDuplicate);
			if (IsDuplicate)
			{
				text.Append("\n--- Is a duplicate of ---\n");
				foreach (CivFeatureline featureline in _duplicateOf)
					text.AppendFormat("{0}\n", featureline.FullPath);
			}
			if (_points.Count > 0)
			{
				text.Append("\n--- Points ---\n");
				for (Int32 i = 0; i < _points.Count; i++)
					text.AppendFormat("[{0}] {1}, {2}, {3}\n", i, _points[i].Station, _points[i].IsBreak, _points[i].Coordinate);
			}
			if (_pointsByRegion.Count > 0)
			{
				foreach(KeyValuePair<Int32, IList<CivFeaturelinePoint>> regionPoints in _pointsByRegion)
				{
					text.AppendFormat("\n--- Points By Region for Region {0} ---\n", regionPoints.Key);
					for (Int32 i = 0; i < regionPoints.Value.Count; i++)
						text.AppendFormat("[{0}] {1}, {2}, {3}\n", i, regionPoints.Value[i].Station, regionPoints.Value[i].IsBreak, regionPoints.Value[i].Coordinate);
				}
			}
			return text.ToString();
		}

		#endregion

		#region Reconstruct
			/// <summary>
			/// Reconstruct
			/// </summary>
			/// <param name="table"></param>
			public void Reconstruct(CivItemLookupTable table)
			{
				// If the handle is not found, Corridor keeps its current value.
				CivItem item = table.GetByHandle(CorridorHandle.ToString());
				if (item != null)
					Corridor = item as CivCorridor;
			}
		
		#endregion

		#region Processing

			/// <summary>
		/// Generate the point by region
		/// </summary>
		public void GeneratePointsByRegion()
		{
			// The featureline's Parent is its map and the map's Parent is the collection, as set
			// up by the Read calls; any other arrangement throws. Call this only after the
			// collection's Reconstruct and ReconstructProcessData, because it reads
			// OffsetAlignment and the parent baselines they set.
			_pointsByRegion.Clear();

			CivFeaturelineCollection collection = Parent.Parent as CivFeaturelineCollection;
			if (collection == null)
				throw new CivilizerException("Bad Cast: This should never happen!!!");

			// For an offset collection, all points go under the index of the region that owns the
			// offset baseline, with no station test; ParentOffsetBaseline must already be set.
			if (collection.OffsetAlignment != null)
			{
				CivCorridorBaselineRegion region = collection.ParentOffsetBaseline.Parent as CivCorridorBaselineRegion;
				if (region != null)
					_pointsByRegion.Add(region.Index, _points);
			}
			else
			{
				// For a main baseline, each point is tested against every region, and the loop
				// does not stop at the first match. A point can therefore appear under several
				// regions, and a point that matches no region is left out.
				CivCorridorBaseline baseline = collection.ParentBaseline;
				foreach (CivFeaturelinePoint point in _points)
				{
					foreach (CivCorridorBaselineRegion region in baseline.Regions)
					{
						if (point.Station.IsBetween(region.StartStation, region.EndStation, true))
						{
							// Lists are created only for regions that receive at least one point.
							if (!_pointsByRegion.ContainsKey(region.Index))
								_pointsByRegion.Add(region.Index, new List<CivFeaturelinePoint>());
							_pointsByRegion[region.Index].Add(point);
						}
					}
				}
			}
		}

		/// <summary>
		/// Helper function used by Corridor to determine if we have a duplicate map
		/// </summary>
		/// <param name="featureline"></param>
		/// <param name="epsilon"></param>
		/// <returns></returns>
		public Boolean IsDuplicateOf(CivFeatureline featureline, Double epsilon)
		{
			// Check code first
			if (String.Compare(Code, featureline.Code, StringComparison.OrdinalIgnoreCase) != 0)
				return false;

			// Check point count
			if (_points.Count != featureline._points.Count)
				return false;

			// Check data
			for (Int32 i = 0; i < _points.Count; i++)
			{
				if (_points[i].IsBreak != featureline._points[i].IsBreak)
					return false;

				// Stations must be exactly equal while coordinates only need to agree within
				// epsilon, so stations 10.0 and 10.0000001 fail the test however large epsilon is.
				if (_points[i].Station != featureline._points[i].Station)
					return false;

				if (!Ignytion.Math.Core.Vec3D.ApproxEqual(_points[i].Coordinate, featureline._points[i].Coordinate, epsilon))
					return false;
			}

			// All data matched as identical
			return true;
		}

		#endregion
	}
}
