using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Alignment given by sampled station points.
	/// </summary>
	public class VesperAlignment : VesperElement
	{
		/// <summary>
		/// Alignment name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Number of alignment entities.
		/// </summary>
		public int NumberOfEntities { get; set; }

		/// <summary>
		/// Start station.
		/// </summary>
		public double StartStation { get; set; }

		/// <summary>
		/// End station.
		/// </summary>
		public double EndStation { get; set; }

		/// <summary>
		/// Sampled points along the alignment.
		/// </summary>
		public List<VesperAlignmentPointData> Points { get; }

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public VesperAlignment()
		{
			Points = new List<VesperAlignmentPointData>();
		}
	}
}
