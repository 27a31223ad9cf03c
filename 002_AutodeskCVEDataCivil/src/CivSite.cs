namespace Autodesk.CVE.Data.Civil
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	using Autodesk.CVE.Data.Vesper;

	using Ignytion.Math.Core;
	using Ignytion.Math.Geometry3D;

	/// <summary>
	/// Site civil class object definition
	/// </summary>
	public class CivSite : CivItem
	{
		#region Lists

		/// <summary>
		/// List of alignment handles
		/// </summary>
		private readonly List<long> _alignmentHandles = new List<long>();

		/// <summary>
		/// List of featurelines
		/// </summary>
		private readonly List<CivSiteFeatureline> _featurelines = new List<CivSiteFeatureline>();

		/// <summary>
		/// List of site parcel handles
		/// </summary>
		private readonly List<long> _parcelHandles = new List<long>();

		/// <summary>
		/// List of alignments
		/// </summary>
		private readonly List<CivAlignment> _alignments = new List<CivAlignment>();

		#endregion

		#region Property(s)

		/// <summary>
		/// Gets the item type
		/// </summary>
		public override CivItemType ItemType
		{
			get { return CivItemType.Site; }
		}

		/// <summary>
		///  Overriden. Returns a full name of the civil part
		/// </summary>
		public override string FullName
		{
			get { return String.Format(Localizer.Get("RefNameFullCivilSite"), Head.Name); }
		}

		/// <summary>
		///  Overriden. Returns a short name of the civil part
		/// </summary>
		public override string ShortName
		{
			get { return String.Format(Localizer.Get("RefNameShortCivilSite"), Head.Name); }
		}

		#region Seen Objects

		/// <summary>
		///  Gets the featurelines
		/// </summary>
		public IList<CivSiteFeatureline> Featurelines
		{
			get { return _featurelines; }
		}

		#endregion

		#region Unseen Objects

		/// <summary>
		/// Gets the list of alignments handles
		/// </summary>
		public IList<long> AlignmentHandles
		{
			get { return _alignmentHandles; }
		}

		/// <summary>
		///  Gets the list of parcel handles
		/// </summary>
		public IList<long> ParcelHandles
		{
			get { return _parcelHandles; }
		}

		/// <summary>
		///  Gets the alignments
		/// </summary>
		public IList<CivAlignment> Alignments
		{
			get { return _alignments; }
		}

		#endregion

		#endregion

		/// <summary>
		///  Initializes a new instance of the CivSite class
		/// </summary>
		public CivSite()
		{
			Initialize();
		}

		/// <summary>
		///  Initializes all object properties of the class
		/// </summary>
		private void Initialize()
		{
			InitializeReconstructedData();
			InitializeProcessData();

			// This class's own parts are initialized before the base class state.
			base.Initialize();
		}

		/// <summary>
		/// Initializes the reconstructed data
		/// </summary>
		private void InitializeReconstructedData()
		{
			base.InitializeReconstructedData();
		}

		/// <summary>
		/// Initializes the process data
		/// </summary>
		private void InitializeProcessData()
		{
			base.InitializeProcessData();
		}

		/// <summary>
		/// Disposes the civil part
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!Disposed)
			{
				if (disposing)
				{
					foreach (CivSiteFeatureline featureline in _featurelines)
					{
						featureline.Dispose();
					}
					Clear(false);
				}
				Disposed = true;
			}
		}

		/// <summary>
		/// Clear all data
		/// </summary>
		/// <param name="initialize"></param>
		public override void Clear(bool initialize)
		{
			// Each featureline clears its own data before the list drops it.
			foreach (CivSiteFeatureline f in _featurelines)
			{
				f.Clear(initialize);
			}

			_featurelines.Clear();
			_alignmentHandles.Clear();
			_parcelHandles.Clear();
			// Alignments are only references found through the lookup table. Clearing the list
			// leaves the alignment objects untouched.
			_alignments.Clear();

			ClearReconstructedData(initialize);
			ClearProcessData(initialize);

			// With initialize set, own state is rebuilt before base.Clear runs.
			if (initialize)
			{
				Initialize();
			}

			base.Clear(initialize);
		}

		/// <summary>
		/// Clear reconstructed data
		/// </summary>
		/// <param name="initialize"></param>
		public override void ClearReconstructedData(bool initialize)
		{
			// Alignments are rebuilt from _alignmentHandles by Reconstruct. The handles themselves
			// survive this call.
			_alignments.Clear();

			foreach (CivSiteFeatureline feature in _featurelines)
			{
				feature.ClearReconstructedData(initialize);
			}

			if (initialize)
			{
				InitializeReconstructedData();
			}

			base.ClearReconstructedData(initialize);
		}

		/// <summary>
		/// Clear process data
		/// </summary>
		/// <param name="initialize"></param>
		public override void ClearProcessData(bool initialize)
		{
			foreach (CivSiteFeatureline feature in _featurelines)
			{
				feature.ClearProcessData(initialize);
			}

			if (initialize)
			{
				InitializeProcessData();
			}

			base.ClearProcessData(initialize);
		}

		/// <summary>
		///  Reads all object properties of the class from a binary stream
		/// </summary>
		/// <param name="br">Binary reader</param>
		/// <param name="parameters">The parameters</param>
		/// <param name="parent">The parent</param>
		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			// Stream layout: base item, alignment handles, parcel handles, an Int32 featureline
			// count, then each featureline. Alignment objects are not stored.
			base.Read(br, parameters, parent);

			// Read handles
			IoHelper.Read(br, _alignmentHandles);
			IoHelper.Read(br, _parcelHandles);

			// A count of 0 reads no featurelines. New featurelines are appended to the current
			// list.
			Int32 count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				CivSiteFeatureline feature = new CivSiteFeatureline();
				// This site is passed as the parent. A featureline's AsVesper reads Parent.Head,
				// so this step is required.
				feature.Read(br, parameters, this);
				_featurelines.Add(feature);
			}
		}

		/// <summary>
		///  Writes all object properties of the class to a binary stream
		/// </summary>
		/// <param name="bw">Binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			// Write handles
			IoHelper.Write(bw, _alignmentHandles);
			// Must mirror Read: handle lists first, then the count, then the featurelines.
			IoHelper.Write(bw, _parcelHandles);

			// Write items
			bw.Write(_featurelines.Count);
			foreach (CivSiteFeatureline feature in _featurelines)
			{
				feature.Write(bw);
			}
		}

		/// <summary>
		///  Computes the boundary
		/// </summary>
		/// <returns>The boundary</returns>
		public override Boundary ComputeBoundary()
		{
			// With neither featurelines nor alignments, there is nothing to bound and the result
			// is null.
			if ((_featurelines.Count == 0) && (_alignments.Count == 0))
			{
				Boundary = null;
			}
			else
			{
				Boundary = new Boundary();

				foreach (CivSiteFeatureline feature in _featurelines)
				{
					Boundary.Apply(feature.ComputeBoundary());
				}
                foreach (CivAlignment alg in _alignments)
                {
                    Boundary.Apply(alg.ComputeBoundary());
                }

                // A boundary still flagged IsMinMax after all children are applied is reported as
                // null, the same as an empty site.
                if (Boundary.IsMinMax)
				{
					Boundary = null;
				}
			}

			return Boundary;
		}

		/// <summary>
		///  Returns all object properties of the class as text
		/// </summary>
		/// <returns>Object properties as text</returns>
		public override string AsText()
		{
			StringBuilder result = new StringBuilder();

			result.Append(base.AsText() + "\n");
			result.Append("--- Item Data ---\n");

			// Only counts are listed. Resolved alignments are not included.
			result.AppendFormat("# Featurelines      : {0}\n", _featurelines.Count);
			result.AppendFormat("# Alignment Handles : {0}\n", _alignmentHandles.Count);
			result.AppendFormat("# Parcel Handles    : {0}\n", _parcelHandles.Count);

			return result.ToString();
		}

		/// <summary>
		///  Reconstructs site
		/// </summary>
		public void Reconstruct()
		{
			// Resolves each alignment handle through the root lookup table. Handles that find
			// nothing, or find something that is not a CivAlignment, are dropped from
			// _alignmentHandles, so a later Write no longer stores them.
			List<long> lostHandles = new List<long>();

			if (_alignments.Count != 0)
			{
				// Rebuilds from scratch each call, so repeated calls do not add duplicate
				// alignments.
				_alignments.Clear();
			}

			foreach (long handle in _alignmentHandles)
			{
				// The lookup key is the handle's decimal text. For example, handle 1234 is looked
				// up as "1234".
				CivAlignment alignment = Root.Parameters.LookupTable.GetByHandle(handle.ToString()) as CivAlignment;
				if (alignment == null)
				{
					lostHandles.Add(handle);
					continue;
				}

				// Gives each resolved alignment a back-reference to this site.
				alignment.FromSite = this;
				_alignments.Add(alignment);
			}

			if (lostHandles.Count != 0)
			{
				// Removal is deferred to after the loop, because removing from _alignmentHandles
				// while enumerating it throws InvalidOperationException.
				foreach (long handle in lostHandles)
				{
					_alignmentHandles.Remove(handle);
				}
			}
		}

		/// <summary>
		/// Gets the representation in VESPER
		/// </summary>
		/// <returns>The representation in VESPER</returns>
		public VesperContainerCivil3DSite AsVesper()
		{
			// Returns null for an empty site, and also when no child yields a shape.
			if ((_featurelines.Count == 0) && (_alignments.Count == 0))
			{
				return null;
			}

			VesperContainerCivil3DSite vs = new VesperContainerCivil3DSite(Head.UniqueHandle, Head.Description, Head.LayerName, Head.Name);

			// Featurelines with fewer than two usable points return null and are skipped.
			foreach (CivSiteFeatureline feature in _featurelines)
			{
				VesperShape vsFeature = feature.AsVesper();
				if (vsFeature == null)
				{
					continue;
				}

				vs.Elements.Add(vsFeature);
			}

			foreach (CivAlignment alignment in _alignments)
			{
				VesperAlignment vsAlignment = alignment.AsVesper();
				if (vsAlignment == null)
				{
					continue;
				}

				vs.Elements.Add(vsAlignment);
			}

			return ((vs.Elements.Count == 0) ? null : vs);
		}
	}
}
