#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

#endregion

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Civil Assembly.
	/// </summary>
	public class CivAssembly : CivItem
	{
		#region Fields
		/// <summary>
		/// Only CodeSetStyleName and these names are saved by Write. Subassemblies and their groups
		/// are reconstructed data and are not written here.
		/// </summary>
		private readonly List<string> _offsetBaselineNames = new List<string>();
		private readonly List<CivSubassembly> _subAssemblies = new List<CivSubassembly>();
		private readonly List<CivSubassemblyGroup> _subAssemblyGroups = new List<CivSubassemblyGroup>();
		#endregion

		#region Properties
		/// <summary>
		/// Item Type.
		/// </summary>
		public override CivItemType ItemType
		{
			get { return CivItemType.Assembly; }
		}
		/// <summary>
		/// Full name.
		/// </summary>
		public override string FullName
		{
			// The localized pattern gets Head.Name as its {0} argument.
			get { return String.Format(Localizer.Get("RefNameFullCivilAssembly"), Head.Name); }
		}
		/// <summary>
		/// Short name.
		/// </summary>
		public override string ShortName
		{
			get { return String.Format(Localizer.Get("RefNameShortCivilAssembly"), Head.Name); }
		}

		/// <summary>
		/// Code Set Style Name.
		/// </summary>
		public string CodeSetStyleName { get; set; }

		/// <summary>
		/// Offset Baseline Names.
		/// </summary>
		public IList<string> OffsetBaselineNames
		{
			get { return _offsetBaselineNames; }
		}
		/// <summary>
		/// Subassembly Items.
		/// </summary>
		public IList<CivSubassembly> Subassemblies
		{
			get { return _subAssemblies; }
		}
		/// <summary>
		/// Subassembly Groups.
		/// </summary>
		public IList<CivSubassemblyGroup> SubassemblyGroups
		{
			get { return _subAssemblyGroups; }
		}
		#endregion

		#region (De-)Construction
		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public CivAssembly()
		{
			Initialize();
		}

		/// <summary>
		/// Initialize.
		/// </summary>
		private void Initialize()
		{
			CodeSetStyleName = null;

			// Own state is reset first, and base.Initialize runs last.
			InitializeReconstructedData();
			InitializeProcessData();

			base.Initialize();
		}
		/// <summary>
		/// Initialize reconstructed data.
		/// </summary>
		private void InitializeReconstructedData()
		{
			base.InitializeReconstructedData();
		}
		/// <summary>
		/// Initialize process data.
		/// </summary>
		private void InitializeProcessData()
		{
			base.InitializeProcessData();
		}
		#endregion

		#region Implementation (IDisposable)
		/// <summary>
		/// Dispose.
		/// </summary>
		/// <param name="disposing">disposing</param>
		protected override void Dispose(bool disposing)
		{
			// A second Dispose call does nothing. The lists are cleared only on an explicit
			// dispose, not from a finalizer.
			if (Disposed) return;
			if (disposing)
			{
				Clear(false);
			}
			Disposed = true;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Clear item.
		/// </summary>
		/// <param name="initialize">initialize</param>
		public override void Clear(bool initialize)
		{
			_offsetBaselineNames.Clear();

			// These calls are virtual, so a subclass override runs here. The base Clear is called
			// last, after this class is done.
			ClearReconstructedData(initialize);
			ClearProcessData(initialize);

			if (initialize)
			{
				Initialize();
			}

			base.Clear(initialize);
		}
		/// <summary>
		/// Clear reconstructed data within this item.
		/// </summary>
		/// <param name="initialize">initialize</param>
		public override void ClearReconstructedData(bool initialize)
		{
			// Each group is cleared before the list drops it. Subassemblies are cleared afterwards
			// because groups are built from them.
			foreach (var subassemblyGroup in _subAssemblyGroups)
			{
				subassemblyGroup.Clear();
			}
			_subAssemblyGroups.Clear();

			_subAssemblies.Clear();

			if (initialize)
			{
				InitializeReconstructedData();
			}

			base.ClearReconstructedData(initialize);
		}
		/// <summary>
		/// Clear process data within this item.
		/// </summary>
		/// <param name="initialize">initialize</param>
		public override void ClearProcessData(bool initialize)
		{
			if (initialize)
			{
				InitializeProcessData();
			}

			base.ClearProcessData(initialize);
		}
		/// <summary>
		/// Read  item.
		/// </summary>
		/// <param name="br">binary reader</param>
		/// <param name="parameters">export parameters</param>
		/// <param name="parent">parent item</param>
		public override void Read(BinaryReader br, ExportParameters parameters, CivItem parent)
		{
			base.Read(br, parameters, parent);

			CodeSetStyleName = IoHelper.ReadString(br);

			// This is read after CodeSetStyleName, in the same order Write uses.
			IoHelper.Read(br, OffsetBaselineNames);
		}
		/// <summary>
		/// Write  item.
		/// </summary>
		/// <param name="bw">binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			base.Write(bw);

			IoHelper.Write(bw, CodeSetStyleName);

			IoHelper.Write(bw, OffsetBaselineNames);
		}
		/// <summary>
		/// Interpret element as string.
		/// </summary>
		/// <returns>string</returns>
		public override string AsText()
		{
			var sb = new StringBuilder();

			sb.Append(base.AsText() + "\n--- Item Data ---\n");
			sb.AppendFormat("# Subassemblies      : {0}\n", _subAssemblies.Count);
			sb.AppendFormat("# SubassemblyGroups  : {0}\n", _subAssemblyGroups.Count);
			sb.AppendFormat("CodeSetStyleName     : {0}\n", CodeSetStyleName);

			// The section is left out entirely when there are no names.
			if (_offsetBaselineNames.Count != 0)
			{
				sb.Append("\n--- Offset Baseline Names ---\n");

				foreach (var offsetBaselineName in _offsetBaselineNames)
				{
					sb.Append(offsetBaselineName + "\n");
				}
			}

			return sb.ToString();
		}
		/// <summary>
		/// Reconstruct all subassembly groups within assembly.
		/// </summary>
		public void ReconstructSubassemblyGroups()
		{
			// Clearing first means that calling this twice does not duplicate groups.
			if (_subAssemblyGroups.Count != 0)
			{
				_subAssemblyGroups.Clear();
			}

			// A head is a subassembly not hooked to another. Each head gets one group, in list
			// order, so no subassemblies means no groups.
			var heads = _subAssemblies.Where(sa => sa.SubassemblyHookTo == null);
			foreach (var head in heads)
			{
				_subAssemblyGroups.Add(new CivSubassemblyGroup(head));
			}
		}
		#endregion
	}
}
