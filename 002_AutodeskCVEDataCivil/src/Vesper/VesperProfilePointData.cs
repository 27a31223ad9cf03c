using Ignytion.Math.Core;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Sampled point of a profile.
	/// </summary>
	public class VesperProfilePointData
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
		/// Profile radius at the point.
		/// </summary>
		public double ProfileRadius { get; }

		/// <summary>
		/// Profile grade at the point.
		/// </summary>
		public double Grade { get; }

		/// <summary>
		/// Code of the profile entity type.
		/// </summary>
		public int ProfileEntityTypeCode { get; }

		/// <summary>
		/// True if the point starts or ends a profile entity.
		/// </summary>
		public bool IsProfileEntityStartOrEnd { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="coordinate">Point coordinate</param>
		/// <param name="station">Station</param>
		/// <param name="alignmentRadius">Alignment radius</param>
		/// <param name="bearing">Bearing</param>
		/// <param name="alignmentSubEntityTypeCode">Code of the alignment sub-entity type</param>
		/// <param name="isAlignmentSubEntityStartOrEnd">True at the start or end of an alignment sub-entity</param>
		/// <param name="profileRadius">Profile radius</param>
		/// <param name="grade">Grade</param>
		/// <param name="profileEntityTypeCode">Code of the profile entity type</param>
		/// <param name="isProfileEntityStartOrEnd">True at the start or end of a profile entity</param>
		public VesperProfilePointData(Vec3D coordinate, double station, double alignmentRadius, double bearing, int alignmentSubEntityTypeCode, bool isAlignmentSubEntityStartOrEnd, double profileRadius, double grade, int profileEntityTypeCode, bool isProfileEntityStartOrEnd)
		{
			Coordinate = coordinate;
			Station = station;
			AlignmentRadius = alignmentRadius;
			Bearing = bearing;
			AlignmentSubEntityTypeCode = alignmentSubEntityTypeCode;
			IsAlignmentSubEntityStartOrEnd = isAlignmentSubEntityStartOrEnd;
			ProfileRadius = profileRadius;
			Grade = grade;
			ProfileEntityTypeCode = profileEntityTypeCode;
			IsProfileEntityStartOrEnd = isProfileEntityStartOrEnd;
		}
	}
}
