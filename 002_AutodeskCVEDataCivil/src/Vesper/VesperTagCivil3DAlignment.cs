using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Tag describing an alignment.
	/// </summary>
	public class VesperTagCivil3DAlignment : VesperElement
	{
		/// <summary>
		/// Alignment name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Alignment description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Alignment handle.
		/// </summary>
		public string Handle { get; }

		/// <summary>
		/// Alignment layer.
		/// </summary>
		public string Layer { get; }

		/// <summary>
		/// Name of the parent site, empty for a siteless alignment.
		/// </summary>
		public string SiteName { get; }

		/// <summary>
		/// Handle of the parent site, empty for a siteless alignment.
		/// </summary>
		public string SiteHandle { get; }

		/// <summary>
		/// Number of alignment entities.
		/// </summary>
		public int EntityCount { get; }

		/// <summary>
		/// Code of the alignment type.
		/// </summary>
		public int AlignmentTypeCode { get; }

		/// <summary>
		/// True for an offset alignment.
		/// </summary>
		public bool IsOffsetAlignment { get; }

		/// <summary>
		/// True if design speeds are used.
		/// </summary>
		public bool UseDesignSpeed { get; }

		/// <summary>
		/// Start station.
		/// </summary>
		public double StartStation { get; }

		/// <summary>
		/// End station.
		/// </summary>
		public double EndStation { get; }

		/// <summary>
		/// Alignment length.
		/// </summary>
		public double Length { get; }

		/// <summary>
		/// Sampling interval on tangents.
		/// </summary>
		public double IntervalTangent { get; }

		/// <summary>
		/// Sampling interval on curves.
		/// </summary>
		public double IntervalCurve { get; }

		/// <summary>
		/// Sampling interval on spirals.
		/// </summary>
		public double IntervalSpiral { get; }

		/// <summary>
		/// Design speeds along the alignment.
		/// </summary>
		public List<VesperAlignmentDesignSpeedData> DesignSpeeds { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="name">Alignment name</param>
		/// <param name="description">Alignment description</param>
		/// <param name="handle">Alignment handle</param>
		/// <param name="layer">Alignment layer</param>
		/// <param name="siteName">Parent site name</param>
		/// <param name="siteHandle">Parent site handle</param>
		/// <param name="entityCount">Number of entities</param>
		/// <param name="alignmentTypeCode">Code of the alignment type</param>
		/// <param name="isOffsetAlignment">True for an offset alignment</param>
		/// <param name="useDesignSpeed">True if design speeds are used</param>
		/// <param name="startStation">Start station</param>
		/// <param name="endStation">End station</param>
		/// <param name="length">Length</param>
		/// <param name="intervalTangent">Sampling interval on tangents</param>
		/// <param name="intervalCurve">Sampling interval on curves</param>
		/// <param name="intervalSpiral">Sampling interval on spirals</param>
		public VesperTagCivil3DAlignment(string name, string description, string handle, string layer, string siteName, string siteHandle, int entityCount, int alignmentTypeCode, bool isOffsetAlignment, bool useDesignSpeed, double startStation, double endStation, double length, double intervalTangent, double intervalCurve, double intervalSpiral)
		{
			Name = name;
			Description = description;
			Handle = handle;
			Layer = layer;
			SiteName = siteName;
			SiteHandle = siteHandle;
			EntityCount = entityCount;
			AlignmentTypeCode = alignmentTypeCode;
			IsOffsetAlignment = isOffsetAlignment;
			UseDesignSpeed = useDesignSpeed;
			StartStation = startStation;
			EndStation = endStation;
			Length = length;
			IntervalTangent = intervalTangent;
			IntervalCurve = intervalCurve;
			IntervalSpiral = intervalSpiral;
			DesignSpeeds = new List<VesperAlignmentDesignSpeedData>();
		}
	}
}
