using System;

namespace Autodesk.CVE.Data.Vesper
{
	/// <summary>
	/// Design speed set at an alignment station.
	/// </summary>
	public class VesperAlignmentDesignSpeedData
	{
		/// <summary>
		/// Design speed number.
		/// </summary>
		public long SpeedNumber { get; }

		/// <summary>
		/// Station where the speed starts.
		/// </summary>
		public double Station { get; }

		/// <summary>
		/// Speed value.
		/// </summary>
		public double Value { get; }

		/// <summary>
		/// Comment.
		/// </summary>
		public string Comment { get; }

		/// <summary>
		/// CTOR.
		/// </summary>
		/// <param name="speedNumber">Design speed number</param>
		/// <param name="station">Station</param>
		/// <param name="value">Speed value</param>
		/// <param name="comment">Comment</param>
		public VesperAlignmentDesignSpeedData(long speedNumber, double station, double value, string comment)
		{
			SpeedNumber = speedNumber;
			Station = station;
			Value = value;
			Comment = comment;
		}
	}
}
