using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Tag describing a site feature line.
	/// </summary>
	public class VesperTagCivil3DLandFeatureLine : VesperElement
	{
		/// <summary>
		/// Feature line handle.
		/// </summary>
		public string Handle { get; }

		/// <summary>
		/// Feature line description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Feature line layer.
		/// </summary>
		public string Layer { get; }

		/// <summary>
		/// Feature line name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Name of the parent site.
		/// </summary>
		public string SiteName { get; }

		/// <summary>
		/// Handle of the parent site.
		/// </summary>
		public string SiteHandle { get; }

		/// <summary>
		/// Number of elevation points.
		/// </summary>
		public int ElevationPointsCount { get; }

		/// <summary>
		/// Number of PI points.
		/// </summary>
		public int PiPointsCount { get; }

		/// <summary>
		/// 2D length.
		/// </summary>
		public double Length2D { get; }

		/// <summary>
		/// 3D length.
		/// </summary>
		public double Length3D { get; }

		/// <summary>
		/// Maximum elevation.
		/// </summary>
		public double MaxElevation { get; }

		/// <summary>
		/// Minimum elevation.
		/// </summary>
		public double MinElevation { get; }

		/// <summary>
		/// Maximum grade.
		/// </summary>
		public double MaxGrade { get; }

		/// <summary>
		/// Minimum grade.
		/// </summary>
		public double MinGrade { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="handle">Feature line handle</param>
		/// <param name="description">Feature line description</param>
		/// <param name="layer">Feature line layer</param>
		/// <param name="name">Feature line name</param>
		/// <param name="siteName">Parent site name</param>
		/// <param name="siteHandle">Parent site handle</param>
		/// <param name="elevationPointsCount">Number of elevation points</param>
		/// <param name="piPointsCount">Number of PI points</param>
		/// <param name="length2D">2D length</param>
		/// <param name="length3D">3D length</param>
		/// <param name="maxElevation">Maximum elevation</param>
		/// <param name="minElevation">Minimum elevation</param>
		/// <param name="maxGrade">Maximum grade</param>
		/// <param name="minGrade">Minimum grade</param>
		public VesperTagCivil3DLandFeatureLine(string handle, string description, string layer, string name, string siteName, string siteHandle, int elevationPointsCount, int piPointsCount, double length2D, double length3D, double maxElevation, double minElevation, double maxGrade, double minGrade)
		{
			Handle = handle;
			Description = description;
			Layer = layer;
			Name = name;
			SiteName = siteName;
			SiteHandle = siteHandle;
			ElevationPointsCount = elevationPointsCount;
			PiPointsCount = piPointsCount;
			Length2D = length2D;
			Length3D = length3D;
			MaxElevation = maxElevation;
			MinElevation = minElevation;
			MaxGrade = maxGrade;
			MinGrade = minGrade;
		}
	}
}
