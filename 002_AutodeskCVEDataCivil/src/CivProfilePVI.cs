namespace Autodesk.CVE.Data.Civil
{
	using System;
	using System.IO;
	using System.Text;

	using Ignytion.Math.Core;

	/// <summary>
	///  Profile pvi class object definition
	/// </summary>
	public class CivProfilePVI
	{
		#region Property(s)

		/// <summary>
		///  Gets or sets the type of pvi
		/// </summary>
		public CivProfileEntityType PVIType
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the profile entity ID before (-1 = unknown)
		/// </summary>
		public Int64 EntityBefore
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the profile entity ID after (-1 = unknown)
		/// </summary>
		public Int64 EntityAfter
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the handle to the vertical curve entity (-1 = unknown)
		/// </summary>
		public Int64 VerticalCurveEntityId
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the station
		/// </summary>
		public Double Station
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the elevation
		/// </summary>
		public Double Elevation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the grade in (-1 = unknown)
		/// </summary>
		public Double GradeIn
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the grade out (-1 = unknown)
		/// </summary>
		public Double GradeOut
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the headlight sightdistance
		/// </summary>
		public Double HeadlightSightDistance
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the passing sightdistance
		/// </summary>
		public Double PassingSightDistance
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the stopping sightdistance
		/// </summary>
		public Double StoppingSightDistance
		{
			get; set;
		}

		#endregion

		/// <summary>
		///  Initializes a new instance of the class
		/// </summary>
		public CivProfilePVI()
		{
			// -1 marks an unknown id, grade or sight distance. Station and Elevation have no such
			// marker and start at 0.
			EntityBefore = -1;
			EntityAfter = -1;
			GradeIn = -1.0;
			GradeOut = -1.0;
			VerticalCurveEntityId = -1;
			HeadlightSightDistance = -1.0;
			PassingSightDistance = -1.0;
			StoppingSightDistance = -1.0;
			// PVIType stays Undefined until Read or a caller sets it.
			PVIType = CivProfileEntityType.Undefined;
		}

		/// <summary>
		///  Reads all object properties of the class from a binary stream
		/// </summary>
		/// <param name="br">Binary reader</param>
		public void Read(BinaryReader br)
		{
			// This class does not derive from CivProfileEntity, so the stream holds no base
			// fields. The layout is three Int64 ids, seven doubles, then the type name. Unknown
			// values travel as -1.
			EntityBefore = br.ReadInt64();
			EntityAfter = br.ReadInt64();
			VerticalCurveEntityId = br.ReadInt64();
			Station = br.ReadDouble();
			Elevation = br.ReadDouble();
			GradeIn = br.ReadDouble();
			GradeOut = br.ReadDouble();
			HeadlightSightDistance = br.ReadDouble();
			PassingSightDistance = br.ReadDouble();
			StoppingSightDistance = br.ReadDouble();
			// The type is stored by its CivProfileEntityType member name. Enum.Parse throws if
			// that name is not a member.
			PVIType = (CivProfileEntityType)Enum.Parse(typeof(CivProfileEntityType), IoHelper.ReadString(br));
		}

		/// <summary>
		///  Writes all object properties of the class to a binary stream
		/// </summary>
		/// <param name="bw">Binary writer</param>
		public void Write(BinaryWriter bw)
		{
			// Must mirror Read: ids before doubles, with the type name last.
			bw.Write(EntityBefore);
			bw.Write(EntityAfter);
			bw.Write(VerticalCurveEntityId);
			bw.Write(Station);
			bw.Write(Elevation);
			bw.Write(GradeIn);
			bw.Write(GradeOut);
			bw.Write(HeadlightSightDistance);
			bw.Write(PassingSightDistance);
			bw.Write(StoppingSightDistance);
			IoHelper.Write(bw, PVIType.ToString());
		}

		/// <summary>
		///  Returns all object properties of the class as text
		/// </summary>
		/// <returns>Class text</returns>
		public string AsText()
		{
			StringBuilder result = new StringBuilder();

			result.AppendFormat("PVIType               : {0}\n", PVIType);
			result.AppendFormat("VerticalCurveEntityId : {0}\n", VerticalCurveEntityId);
			result.AppendFormat("EntityId Before/After : {0} / {1}\n", EntityBefore, EntityAfter);
			result.AppendFormat("Station / Elevation   : {0} / {1}\n", Station, Elevation);
			result.AppendFormat("Grade In/Out          : {0} / {1}\n", GradeIn, GradeOut);
			result.AppendFormat("HeadlightSightDist    : {0}\n", HeadlightSightDistance);
			result.AppendFormat("PassingSightDist      : {0}\n", PassingSightDistance);
			result.AppendFormat("StoppingSightDist     : {0}\n", StoppingSightDistance);

			return result.ToString();
		}
	}
}
