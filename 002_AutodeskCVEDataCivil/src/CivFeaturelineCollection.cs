/*
 * Groups the featureline maps that belong to one corridor baseline, main or offset, along with
 * handles to an offset alignment and the corridor. Read builds each map in stream order and passes
 * itself as the map's parent, and Write mirrors that order. Reconstruct resolves the handles and
 * cascades to every map. ReconstructProcessData records the owning baseline or offset baseline,
 * which CivFeatureline.GeneratePointsByRegion reads through its grandparent. The Clear methods
 * cascade to the maps before acting on local state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class CivFeaturelineCollection
	/// A group of featuremaps for a corridor (be it a main corridor or offset corridor)
	/// </summary>
	public class CivFeaturelineCollection : CivItem
	{
		#region Public Properties

		public override CivItemType ItemType { get { return CivItemType.CorridorFeaturelineCollection; } }

		public override String FullName { get { return String.Format(Localizer.Get("RefNameFullCivilFeaturelineCollection"), Index); } }

		public override String ShortName { get { return String.Format(Localizer.Get("RefNameShortCivilFeaturelineCollection"), Index); } }

		public IList<CivFeaturelineMap> Maps { get { return _maps; } }

		public String HardcodedOffsetBaselineName { get; set; }

		public Boolean IsMainBaseline { get; set; }

		public Int64 OffsetAlignmentHandle { get; set; }

		public Int64 CorridorHandle { get; set; }

		public CivAlignment OffsetAlignment { get; set; }

		public CivCorridor Corridor { get; set; }

		/// <summary>
		/// Set only through ReconstructProcessData, so both stay null until that runs.
		/// </summary>
		public CivCorridorBaseline ParentBaseline { get; private set; }

		public CivCorridorOffsetBaseline ParentOffsetBaseline { get; private set; }

		#endregion

		#region Private Fields

		private readonly List<CivFeaturelineMap> _maps = new List<CivFeaturelineMap>();

		#endregion

		#region Constructors/Deconstructors

		/// <summary>
		/// Constructor 
		/// </summary>
		public CivFeaturelineCollection() : base()
		{
			Initialize();
		}

		/// <summary>
		/// Initialize
		/// </summary>
		private new void Initialize()
		{
			// A null OffsetAlignment after reconstruction is what GeneratePointsByRegion treats as
			// the main-baseline case.
			HardcodedOffsetBaselineName = null;
			IsMainBaseline = false;
			OffsetAlignmentHandle = 0;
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
			OffsetAlignment = null;
			Corridor = null;

			base.InitializeReconstructedData();
		}

		/// <summary>
		/// Initialize process data
		/// </summary>
		private void InitializeProcessData()
		{
			// Parent links count as process data, so ClearProcessData(true) drops them.
			ParentBaseline = null;
			ParentOffsetBaseline = null;

			base.InitializeProcessData();
		}

		/// <summary>
		/// Dispose function
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(Boolean disposing)
		{
			if (!Disposed)
			{
				if (disposing)
				{
					// Maps are disposed before Clear(false) empties _maps.
					foreach (CivFeaturelineMap map in _maps)
						map.Dispose();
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
			// Each map is cleared with the same flag before the list is emptied; Clear does not
			// dispose the maps, only Dispose does.
			foreach (CivFeaturelineMap map in _maps)
				map.Clear(initialize);
			_maps.Clear();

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
			foreach (CivFeaturelineMap map in _maps)
				map.ClearReconstructedData(initialize);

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
			foreach (CivFeaturelineMap map in _maps)
				map.ClearProcessData(initialize);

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
			base.Read(br, parameters, parent);

			// Field order here is name, IsMainBaseline, CorridorHandle, OffsetAlignmentHandle,
			// matching Write; swapping the two handles in one method but not the other would
			// silently exchange them.
			HardcodedOffsetBaselineName = IoHelper.ReadString(br);
			IsMainBaseline = br.ReadBoolean();
			CorridorHandle = br.ReadInt64();
			OffsetAlignmentHandle = br.ReadInt64();

			Int32 count = br.ReadInt32();
			for (Int32 i = 0; i < count; i++)
			{
				// Passing this as parent lets each featureline reach the collection through
				// Parent.Parent.
				CivFeaturelineMap map = new CivFeaturelineMap();
				map.Read(br, parameters, this);
				_maps.Add(map);
			}
		}

		/// <summary>
		/// Write
		/// </summary>
		/// <param name="bw"></param>
		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			IoHelper.Write(bw, HardcodedOffsetBaselineName);
			bw.Write(IsMainBaseline);
			bw.Write(CorridorHandle);
			bw.Write(OffsetAlignmentHandle);

			bw.Write(_maps.Count);
			foreach (CivFeaturelineMap map in _maps)
				map.Write(bw);
		}

		#endregion

		#region Compute Boundary

		/// <summary>
		/// Compute boundary
		/// </summary>
		/// <returns></returns>
		public override Boundary ComputeBoundary()
		{
			// Null when there are no maps; otherwise each map's boundary is merged into a new box,
			// which is also stored in Boundary.
			if (_maps.Count == 0)
			{
				Boundary = null;
			}
			else
			{
				Boundary = new Boundary();

				foreach (CivFeaturelineMap map in _maps)
					Boundary.Apply(map.ComputeBoundary());
			}
			return Boundary;
		}

		#endregion

		#region Output

		/// <summary>
		/// As Text
		/// </summary>
		/// <returns></returns>
		public override String AsText()
		{
			StringBuilder text = new StringBuilder();
			text.Append(base.AsText() + "\n--- Item Data ---\n");
			text.AppendFormat("# Maps                      : {0}\n", _maps.Count);
			text.AppendFormat("CorridorHandle              : {0}\n", CorridorHandle);
			text.AppendFormat("HardcodedOffsetBaselineName : {0}\n", HardcodedOffsetBaselineName);
			text.AppendFormat("IsMainBaseline              : {0}\n", IsMainBaseline);
			text.AppendFormat("OffsetAlignmentHandle       : {0}\n", OffsetAlignmentHandle);
			return text.ToString();
		}

		#endregion

		#region Reconstruction

		/// <summary>
		/// Reconstruct
		/// </summary>
		/// <param name="table"></param>
		public void Reconstruct(CivItemLookupTable table)
		{
			// When no item matches the handle, OffsetAlignment keeps its value, which is null
			// after initialization, so the collection is then handled as a main-baseline group.
			CivItem item = table.GetByHandle(OffsetAlignmentHandle.ToString());
			if (item != null)
				OffsetAlignment = item as CivAlignment;

			item = table.GetByHandle(CorridorHandle.ToString());
			if (item != null)
				Corridor = item as CivCorridor;

			foreach (CivFeaturelineMap map in _maps)
				map.Reconstruct(table);
		}

		/// <summary>
		/// Reconstruct process data
		/// </summary>
		public void ReconstructProcessData(CivCorridorBaseline baseline, CivCorridorOffsetBaseline offsetBaseline)
		{
			// Either argument may be null; CivCorridorOffsetBaseline passes a null baseline and
			// itself.
			ParentBaseline = baseline;
			ParentOffsetBaseline = offsetBaseline;
		}

		#endregion
	}
}
