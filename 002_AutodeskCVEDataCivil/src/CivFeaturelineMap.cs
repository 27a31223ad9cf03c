/*
 * Represents one featureline map: a corridor handle, a code-info record with code, connected and
 * drawn flags, and a list of featurelines. Read takes the handle, then the code info, then a count
 * and that many featurelines, each given this map as parent. Write emits the same order.
 * Reconstruct, the Clear methods and ComputeBoundary all cascade over the featurelines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Ignytion.Math.Geometry3D;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Class CivFeaturelineMap
	/// </summary>
	public class CivFeaturelineMap : CivItem
	{
		#region Public Properties

		public override CivItemType ItemType { get { return CivItemType.CorridorFeaturelineMap; } }

		public override String FullName { get { return String.Format(Localizer.Get("RefNameFullCivilFeaturelineMap"), Index); } }

		public override String ShortName { get { return String.Format(Localizer.Get("RefNameShortCivilFeaturelineMap"), Index); } }

		public IList<CivFeatureline> Featurelines { get { return _featurelines; } }

		public CivFeaturelineCodeInfo CodeInfo { get { return _codeInfo; } }

		public Int64 CorridorHandle { get; set; }

		public CivCorridor Corridor { get; set; }

		#endregion

		#region Private Fields

		/// <summary>
		/// A single instance that is filled in place by Read and never replaced.
		/// </summary>
		private readonly CivFeaturelineCodeInfo _codeInfo = new CivFeaturelineCodeInfo();

		private readonly List<CivFeatureline> _featurelines = new List<CivFeatureline>();

		#endregion

		#region Constructors/Deconstructors

		/// <summary>
		/// Constructor 
		/// </summary>
		public CivFeaturelineMap() : base()
        {
			Initialize();
		}

		/// <summary>
		/// Initialize
		/// </summary>
		private new void Initialize()
		{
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
			base.InitializeProcessData();
		}

		/// <summary>
		/// Dispose function
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(Boolean disposing)
		{
			// The Disposed flag makes repeat calls no-ops.
			if (!Disposed)
			{
				if (disposing)
				{
					// Featurelines are disposed before Clear empties the list, in the same way the
					// collection handles its maps.
					foreach (CivFeatureline featureline in _featurelines)
						featureline.Dispose();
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
			// Each featureline is cleared with the same flag before the list is emptied; they are
			// not disposed here.
			foreach (CivFeatureline featureline in _featurelines)
				featureline.Clear(initialize);
			_featurelines.Clear();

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
			foreach (CivFeatureline featureline in _featurelines)
				featureline.ClearReconstructedData(initialize);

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
			foreach (CivFeatureline featureline in _featurelines)
				featureline.ClearProcessData(initialize);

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

			// CorridorHandle precedes the code info, which precedes the featureline count; Write
			// must keep this order.
			CorridorHandle = br.ReadInt64();
			CodeInfo.Read(br);

			Int32 count = br.ReadInt32();
			for (Int32 i = 0; i < count; i++)
			{
				CivFeatureline featureline = new CivFeatureline();
				// Giving each featureline this map as parent is what its GeneratePointsByRegion
				// relies on to find the collection.
				featureline.Read(br, parameters, this);
				_featurelines.Add(featureline);
			}
		}

		/// <summary>
		/// Write
		/// </summary>
		/// <param name="bw"></param>
		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			bw.Write(CorridorHandle);
			CodeInfo.Write(bw);

			bw.Write(_featurelines.Count);
			foreach (CivFeatureline featureline in _featurelines)
				featureline.Write(bw);
		}

		#endregion

		#region ComputeBoundary

		/// <summary>
		/// Compute boundary
		/// </summary>
		/// <returns></returns>
		public override Boundary ComputeBoundary()
		{
			// Null when empty; otherwise the union of the featurelines' boundaries, also kept in
			// Boundary.
			if (_featurelines.Count == 0)
			{
				Boundary = null;
			}
			else
			{
				Boundary = new Boundary();

				foreach (CivFeatureline featureline in _featurelines)
					Boundary.Apply(featureline.ComputeBoundary());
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
			text.AppendFormat("# Featurelines        : {0}\n", _featurelines.Count);
			text.AppendFormat("CorridorHandle        : {0}\n", CorridorHandle);

			// The code-info block is appended as its own section after the map's counts.
			text.Append("\n--- Code Info ---\n" + _codeInfo.AsText());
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
			// A missing handle leaves Corridor unchanged; each featureline then resolves its own
			// corridor handle from the same table.
			CivItem item = table.GetByHandle(CorridorHandle.ToString());
			if (item != null)
				Corridor = item as CivCorridor;

			foreach (CivFeatureline featureline in _featurelines)
				featureline.Reconstruct(table);
		}

		#endregion
	}
}
