using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Spline given by its knots.
	/// </summary>
	public class VesperSpline
	{
		/// <summary>
		/// True if the last knot connects back to the first.
		/// </summary>
		public bool IsClosed { get; set; }

		/// <summary>
		/// Knots of the spline.
		/// </summary>
		public List<VesperSplineKnot> Knots { get; }

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public VesperSpline()
		{
			Knots = new List<VesperSplineKnot>();
		}

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="isClosed">True if the spline is closed</param>
		public VesperSpline(bool isClosed)
			: this()
		{
			IsClosed = isClosed;
		}
	}
}
