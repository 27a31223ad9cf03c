using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Tag describing a corridor baseline or offset baseline.
	/// </summary>
	public class VesperTagCivil3DCorridorBaseLine : VesperElement
	{
		/// <summary>
		/// Number of knots of the tagged shape.
		/// </summary>
		public int KnotCount { get; }

		/// <summary>
		/// Baseline kind: 0 for a main baseline, 1 for an offset baseline.
		/// </summary>
		public int BaselineKind { get; }

		/// <summary>
		/// Index of the (main) baseline in its corridor.
		/// </summary>
		public int BaselineIndex { get; }

		/// <summary>
		/// Index of the offset baseline, -1 for a main baseline.
		/// </summary>
		public int OffsetBaselineIndex { get; }

		/// <summary>
		/// Index of the region holding the offset baseline, -1 for a main baseline.
		/// </summary>
		public int RegionIndex { get; }

		/// <summary>
		/// Reserved number.
		/// </summary>
		public int ReservedNumber { get; }

		/// <summary>
		/// Baseline name.
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Baseline description.
		/// </summary>
		public string Description { get; }

		/// <summary>
		/// Name of the alignment followed.
		/// </summary>
		public string AlignmentName { get; }

		/// <summary>
		/// Name of the profile followed.
		/// </summary>
		public string ProfileName { get; }

		/// <summary>
		/// Handle of the corridor.
		/// </summary>
		public string CorridorHandle { get; }

		/// <summary>
		/// Name of the corridor.
		/// </summary>
		public string CorridorName { get; }

		/// <summary>
		/// Layer of the corridor.
		/// </summary>
		public string CorridorLayer { get; }

		/// <summary>
		/// Exported link codes, comma delimited.
		/// </summary>
		public string LinkCodes { get; }

		/// <summary>
		/// Reserved text.
		/// </summary>
		public string ReservedText { get; }

		/// <summary>
		/// Number of regions of the baseline.
		/// </summary>
		public int RegionCount { get; }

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
		/// <param name="knotCount">Number of knots of the tagged shape</param>
		/// <param name="baselineKind">0 for a main baseline, 1 for an offset baseline</param>
		/// <param name="baselineIndex">Index of the (main) baseline</param>
		/// <param name="offsetBaselineIndex">Index of the offset baseline, -1 for a main baseline</param>
		/// <param name="regionIndex">Index of the region, -1 for a main baseline</param>
		/// <param name="reservedNumber">Reserved number</param>
		/// <param name="name">Baseline name</param>
		/// <param name="description">Baseline description</param>
		/// <param name="alignmentName">Alignment name</param>
		/// <param name="profileName">Profile name</param>
		/// <param name="corridorHandle">Corridor handle</param>
		/// <param name="corridorName">Corridor name</param>
		/// <param name="corridorLayer">Corridor layer</param>
		/// <param name="linkCodes">Link codes, comma delimited</param>
		/// <param name="reservedText">Reserved text</param>
		/// <param name="regionCount">Number of regions</param>
		/// <param name="startStation">Start station</param>
		/// <param name="endStation">End station</param>
		public VesperTagCivil3DCorridorBaseLine(int knotCount, int baselineKind, int baselineIndex, int offsetBaselineIndex, int regionIndex, int reservedNumber, string name, string description, string alignmentName, string profileName, string corridorHandle, string corridorName, string corridorLayer, string linkCodes, string reservedText, int regionCount, double startStation, double endStation)
		{
			KnotCount = knotCount;
			BaselineKind = baselineKind;
			BaselineIndex = baselineIndex;
			OffsetBaselineIndex = offsetBaselineIndex;
			RegionIndex = regionIndex;
			ReservedNumber = reservedNumber;
			Name = name;
			Description = description;
			AlignmentName = alignmentName;
			ProfileName = profileName;
			CorridorHandle = corridorHandle;
			CorridorName = corridorName;
			CorridorLayer = corridorLayer;
			LinkCodes = linkCodes;
			ReservedText = reservedText;
			RegionCount = regionCount;
			StartStation = startStation;
			EndStation = endStation;
		}
	}
}
