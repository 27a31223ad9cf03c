#region Using directives

using System;
using System.Collections.Generic;
using System.IO;

using Ignytion.Math.Core;

#endregion

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// CivSampleline.
	/// </summary>
	public class CivSampleline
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
		/// Station.
		/// </summary>
		public double Station { get; set; }
		/// <summary>
		/// Vertices.
		/// </summary>
		public IList<Vec3D> Vertices { get { return _vertices; } }
		/// <summary>
		/// This list lives as long as the object. Callers may change its contents through Vertices
		/// but can never replace it.
		/// </summary>
		private readonly List<Vec3D> _vertices = new List<Vec3D>();
		#endregion

		#region (De-)Construction
		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public CivSampleline()
		{
		}

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		/// <param name="index">Index</param>
		/// <param name="name">Name</param>
		/// <param name="displayName">Display Name</param>
		/// <param name="description">Description</param>
		/// <param name="station">Station</param>
		public CivSampleline(int index, string name, string displayName, string description,
			double station)
		{
			Index = index;
			Name = name;
			DisplayName = displayName;
			Description = description;
			Station = station;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Read.
		/// </summary>
		/// <param name="br">binary reader</param>
		public void Read(BinaryReader br)
		{
			// The layout is Int32 index, three strings, the station as a double, then the
			// vertices. It must stay identical to Write.
			Index = br.ReadInt32();
			Name = IoHelper.ReadString(br);
			DisplayName = IoHelper.ReadString(br);
			Description = IoHelper.ReadString(br);
			Station = br.ReadDouble();

			// The vertex list is passed in and filled in place.
			IoHelper.Read(br, _vertices);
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
			bw.Write(Station);

			IoHelper.Write(bw, _vertices);
		}
		#endregion
	}
}
