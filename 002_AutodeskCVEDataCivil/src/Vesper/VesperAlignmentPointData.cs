using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Sampled point of an alignment.
	/// </summary>
	public class VesperAlignmentPointData
	{
		/// <summary>
		/// Point coordinate.
		/// </summary>
		public Vec3D Coordinate { get; }

		/// <summary>
		/// Station of the point.
		/// </summary>
		public double Station { get; }

		/// <summary>
		/// Alignment radius at the point.
		/// </summary>
		public double AlignmentRadius { get; }

		/// <summary>
		/// Bearing at the point.
		/// </summary>
		public double Bearing { get; }

		/// <summary>
		/// Code of the alignment sub-entity type.
		/// </summary>
		public int AlignmentSubEntityTypeCode { get; }

		/// <summary>
		/// True if the point starts or ends an alignment sub-entity.
		/// </summary>
		public bool IsAlignmentSubEntityStartOrEnd { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="coordinate">Point coordinate</param>
		/// <param name="station">Station</param>
		/// <param name="alignmentRadius">Alignment radius</param>
		/// <param name="bearing">Bearing</param>
		/// <param name="alignmentSubEntityTypeCode">Code of the alignment sub-entity type</param>
		/// <param name="isAlignmentSubEntityStartOrEnd">True at the start or end of a sub-entity</param>
		public VesperAlignmentPointData(Vec3D coordinate, double station, double alignmentRadius, double bearing, int alignmentSubEntityTypeCode, bool isAlignmentSubEntityStartOrEnd)
		{
			Coordinate = coordinate;
			Station = station;
			AlignmentRadius = alignmentRadius;
			Bearing = bearing;
			AlignmentSubEntityTypeCode = alignmentSubEntityTypeCode;
			IsAlignmentSubEntityStartOrEnd = isAlignmentSubEntityStartOrEnd;
		}
	}
}
