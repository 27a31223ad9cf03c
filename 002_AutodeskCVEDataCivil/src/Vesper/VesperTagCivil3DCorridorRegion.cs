using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Tag describing a corridor baseline region.
	/// </summary>
	public class VesperTagCivil3DCorridorRegion : VesperElement
	{
		/// <summary>
		/// Index of the region in its baseline.
		/// </summary>
		public int RegionIndex { get; }

		/// <summary>
		/// Number of applied assemblies in the region.
		/// </summary>
		public int AppliedAssemblyCount { get; }

		/// <summary>
		/// Region name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Region description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Name of the assembly used in the region.
		/// </summary>
		public string AssemblyName { get; }

		/// <summary>
		/// Start station.
		/// </summary>
		public double StartStation { get; }

		/// <summary>
		/// End station.
		/// </summary>
		public double EndStation { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="regionIndex">Index of the region in its baseline</param>
		/// <param name="appliedAssemblyCount">Number of applied assemblies</param>
		/// <param name="name">Region name</param>
		/// <param name="description">Region description</param>
		/// <param name="assemblyName">Assembly name</param>
		/// <param name="startStation">Start station</param>
		/// <param name="endStation">End station</param>
		public VesperTagCivil3DCorridorRegion(int regionIndex, int appliedAssemblyCount, string name, string description, string assemblyName, double startStation, double endStation)
		{
			RegionIndex = regionIndex;
			AppliedAssemblyCount = appliedAssemblyCount;
			Name = name;
			Description = description;
			AssemblyName = assemblyName;
			StartStation = startStation;
			EndStation = endStation;
		}
	}
}
