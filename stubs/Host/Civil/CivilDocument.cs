// Stands in for the host CAD program's civil document, which is not on these machines.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
	/// <summary>
	/// The civil side of a drawing; a test adds its COGO points to <see cref="CogoPoints"/>.
	/// </summary>
	public class CivilDocument
	{
		public CivilDocument()
		{
			CogoPoints = new CogoPointCollection();
		}

		public CogoPointCollection CogoPoints { get; set; }
	}

	/// <summary>
	/// The drawing's COGO points.
	/// </summary>
	public class CogoPointCollection : List<CogoPoint>
	{
		/// <summary>
		/// The id of the first added point with that number; a null id (whose GetObject gives null)
		/// when none has it.
		/// </summary>
		public ObjectId GetPointByPointNumber(uint pointNumber)
		{
			foreach (var point in this)
			{
				if (point != null && point.PointNumber == pointNumber)
				{
					return point.ObjectId;
				}
			}
			return new ObjectId();
		}
	}
}
