#region Using directives


using Ignytion.Math.Core;

#endregion

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Civil Design Speed.
	/// </summary>
	public class CivDesignSpeed
	{
		#region Properties
		/// <summary>
		/// Comment.
		/// </summary>
		public string Comment { get; set; }
		/// <summary>
		/// Design Speed Number.
		/// </summary>
		public long SpeedNumber { get; set; }
		/// <summary>
		/// Design Speed Station.
		/// </summary>
		public double Station { get; set; }
		/// <summary>
		/// Design Speed Value.
		/// </summary>
		public double Value { get; set; }
		#endregion

		#region (De-)Construction
		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public CivDesignSpeed()
		{
		}

		/// <summary>
		/// Standard CTOR.
		/// </summary>
		/// <param name="station">Station</param>
		/// <param name="value">Value</param>
		/// <param name="number">Number</param>
		/// <param name="comment">Comment</param>
		public CivDesignSpeed(double station, double value, long number, string comment)
		{
			// This is a plain holder with no serialization. The parameterless constructor leaves
			// Comment null and the numbers zero.
			Station = station;
			Value = value;
			SpeedNumber = number;
			Comment = comment;
		}
		#endregion
	}
}
