using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Shape made of splines.
	/// </summary>
	public class VesperShape : VesperElement
	{
		/// <summary>
		/// Shape name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Splines of the shape.
		/// </summary>
		public List<VesperSpline> Splines { get; }

		/// <summary>
		/// Number of knots over all splines.
		/// </summary>
		public int TotalKnotCount
		{
			get
			{
				int count = 0;
				foreach (VesperSpline spline in Splines)
				{
					count += spline.Knots.Count;
				}
				return count;
			}
		}

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public VesperShape()
		{
			Splines = new List<VesperSpline>();
		}
	}
}
