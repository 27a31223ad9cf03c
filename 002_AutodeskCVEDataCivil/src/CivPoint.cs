using Ignytion.Math.Core;

using Autodesk.CVE.Data.Vesper;

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Represents a Civil Point (AutoCAD -> CivilPoint)
	/// </summary>
	public class CivPoint
	{
		#region --- Properties ---

		/// <summary>
		/// The name of the point
		/// </summary>
		public string Name { get; set; }
		
		
		/// <summary>
		/// The raw/base description of the point
		/// </summary>
		public string RawDescription { get; set; }


		/// <summary>
		/// The number of the point
		/// </summary>
		public int Number { get; set; }


		/// <summary>
		/// The rotation to use for the point
		/// </summary>
		public double Rotation { get; set; }


		/// <summary>
		/// The 3D position of the point
		/// </summary>
		public Vec3D Point { get; set; }
		#endregion
		
		// --------------------------------------------------------------------------------------------

		#region --- Constructors ---

		/// <summary>
		/// Constructor
		/// </summary>
		public CivPoint()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CivPoint(string name, string rawDescription, int number, double rotation, Vec3D point)
		{
			// Set
			Name 			= name;
			// No checks are made, so null strings and any number are stored as given.
			// CivPointGroup.Read passes the arguments in exactly this parameter order.
			RawDescription 	= rawDescription;
			Number 			= number;
			// Rotation is in radians. AsVesper multiplies it by 57.29577951308232 (180/pi), so
			// 1.5708 becomes about 90 degrees.
			Rotation 		= rotation;
			Point 			= point;
		}
		#endregion
	}
}
