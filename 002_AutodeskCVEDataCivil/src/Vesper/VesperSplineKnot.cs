using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Knot of a spline.
	/// </summary>
	public class VesperSplineKnot
	{
		/// <summary>
		/// Knot position.
		/// </summary>
		public Vec3D Position { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="position">Knot position</param>
		public VesperSplineKnot(Vec3D position)
		{
			Position = position;
		}
	}
}
