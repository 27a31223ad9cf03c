namespace Autodesk.CVE.Data.Civil
{
	using System;
	using System.IO;
	using System.Text;

	using Ignytion.Math.Core;

	/// <summary>
	///  Tangent profile entity class object definition
	/// </summary>
	public class CivProfileEntityTangent : CivProfileEntity
	{
		#region Property(s)

		/// <summary>
		///  Gets the type of profile entity
		/// </summary>
		public override CivProfileEntityType EntityType
		{
			// Tangents have no curve type, so nothing here is initialized beyond the default
			// values of 0.
			get { return CivProfileEntityType.Tangent; }
		}

		/// <summary>
		///  Gets or sets the grade
		/// </summary>
		public Double Grade
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the through point 1 station
		/// </summary>
		public Double ThroughPoint1Station
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the through point 2 station
		/// </summary>
		public Double ThroughPoint2Station
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the through point 1 elevation
		/// </summary>
		public Double ThroughPoint1Elevation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the through point 2 elevation
		/// </summary>
		public Double ThroughPoint2Elevation
		{
			get; set;
		}

		#endregion

		/// <summary>
		///  Reads all object properties of the class from a binary stream
		/// </summary>
		/// <param name="br">Binary reader</param>
		public override void Read(BinaryReader br)
		{
			base.Read(br);

			// Five doubles follow the base fields. Both stations come before both elevations, and
			// no curve-type string follows, unlike the curve entities.
			Grade = br.ReadDouble();
			ThroughPoint1Station = br.ReadDouble();
			ThroughPoint2Station = br.ReadDouble();
			ThroughPoint1Elevation = br.ReadDouble();
			ThroughPoint2Elevation = br.ReadDouble();
		}

		/// <summary>
		///  Writes all object properties of the class to a binary stream
		/// </summary>
		/// <param name="bw">Binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			// Must mirror Read: grade, two stations, two elevations.
			base.Write(bw);

			bw.Write(Grade);
			bw.Write(ThroughPoint1Station);
			bw.Write(ThroughPoint2Station);
			bw.Write(ThroughPoint1Elevation);
			bw.Write(ThroughPoint2Elevation);
		}

		/// <summary>
		///  Returns all object properties of the class as text
		/// </summary>
		/// <returns>Object properties as text</returns>
		public override string AsText()
		{
			StringBuilder result = new StringBuilder();

			result.Append(base.AsText());
			result.AppendFormat("Grade                 : {0}\n", Grade);
			result.AppendFormat("TP1 Station/Elevation : {0} / {1}\n", ThroughPoint1Station, ThroughPoint1Elevation);
			result.AppendFormat("TP2 Station/Elevation : {0} / {1}\n", ThroughPoint2Station, ThroughPoint2Elevation);

			return result.ToString();
		}
	}
}
