using System.Collections.Generic;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Tag describing a profile of an alignment.
	/// </summary>
	public class VesperTagCivil3DProfile : VesperElement
	{
		/// <summary>
		/// Profile name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Number of profile entities.
		/// </summary>
		public int EntityCount { get; }

		/// <summary>
		/// Start station.
		/// </summary>
		public double StartStation { get; }

		/// <summary>
		/// End station.
		/// </summary>
		public double EndStation { get; }

		/// <summary>
		/// Profile length.
		/// </summary>
		public double Length { get; }

		/// <summary>
		/// Offset from the alignment.
		/// </summary>
		public double Offset { get; }

		/// <summary>
		/// Sampled points along the profile.
		/// </summary>
		public List<VesperProfilePointData> Points { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="name">Profile name</param>
		/// <param name="entityCount">Number of entities</param>
		/// <param name="startStation">Start station</param>
		/// <param name="endStation">End station</param>
		/// <param name="length">Length</param>
		/// <param name="offset">Offset from the alignment</param>
		public VesperTagCivil3DProfile(string name, int entityCount, double startStation, double endStation, double length, double offset)
		{
			Name = name;
			EntityCount = entityCount;
			StartStation = startStation;
			EndStation = endStation;
			Length = length;
			Offset = offset;
			Points = new List<VesperProfilePointData>();
		}
	}
}
