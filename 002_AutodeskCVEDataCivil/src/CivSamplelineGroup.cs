#region Using directives

using System.Collections.Generic;
using System.IO;

#endregion

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// CivSamplelineGroup.
	/// </summary>
	public class CivSamplelineGroup
	{
		#region Properties
		/// <summary>
		/// Index.
		/// </summary>
		public int Index { get; set; }
		/// <summary>
		/// Name.
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Display Name.
		/// </summary>
		public string DisplayName { get; set; }
		/// <summary>
		/// Description.
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Sample Lines.
		/// </summary>
		public IList<CivSampleline> SampleLines { get { return _sampleLines; } }
		/// <summary>
		/// Callers change the contents through SampleLines, but the list instance itself is never
		/// replaced.
		/// </summary>
		private readonly List<CivSampleline> _sampleLines = new List<CivSampleline>();
		#endregion

		#region (De-)Construction
		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public CivSamplelineGroup()
		{
		}

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="name">Name</param>
		/// <param name="displayName">Display Name</param>
		/// <param name="description">Description</param>
		public CivSamplelineGroup(int index, string name, string displayName, string description)
		{
			Index = index;
			Name = name;
			DisplayName = displayName;
			Description = description;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Read.
		/// </summary>
		/// <param name="br">binary reader</param>
		public void Read(BinaryReader br)
		{
			Index = br.ReadInt32();
			Name = IoHelper.ReadString(br);
			DisplayName = IoHelper.ReadString(br);
			Description = IoHelper.ReadString(br);

			// An Int32 count comes first, then each line in CivSampleline's own layout. A count of
			// zero or less reads no lines. Loaded lines are added after any already in the list,
			// so read into a new group.
			var n = br.ReadInt32();
			for (var i = 0; i < n; i++)
			{
				var sampleline = new CivSampleline();
				sampleline.Read(br);

				_sampleLines.Add(sampleline);
			}
		}
		/// <summary>
		/// Write.
		/// </summary>
		/// <param name="bw">binary writer</param>
		public void Write(BinaryWriter bw)
		{
			bw.Write(Index);
			IoHelper.Write(bw, Name);
			IoHelper.Write(bw, DisplayName);
			IoHelper.Write(bw, Description);
			
			// The count is written before the lines because Read needs it to know how many follow.
			bw.Write(_sampleLines.Count);
			foreach (var sampleline in _sampleLines)
			{
				sampleline.Write(bw);
			}
		}
		#endregion
	}
}
