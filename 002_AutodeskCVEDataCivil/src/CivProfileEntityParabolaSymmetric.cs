namespace Autodesk.CVE.Data.Civil
{
	using System;
	using System.IO;
	using System.Text;

	using Ignytion.Math.Core;

	/// <summary>
	///  Parabola symmetric profile entity class object definition
	/// </summary>
	public class CivProfileEntityParabolaSymmetric : CivProfileEntity
	{
		#region Property(s)

		/// <summary>
		///  Gets the type of profile entity
		/// </summary>
		public override CivProfileEntityType EntityType
		{
			get { return CivProfileEntityType.ParabolaSymmetric; }
		}

		/// <summary>
		///  Gets or sets the radius
		/// </summary>
		public Double Radius
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the K value
		/// </summary>
		public Double KValue
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the M value
		/// </summary>
		public Double MValue
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the grade in
		/// </summary>
		public Double GradeIn
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the grade out
		/// </summary>
		public Double GradeOut
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the grade change
		/// </summary>
		public Double GradeChange
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the grade at throughpoint 1
		/// </summary>
		public Double GradeAtThroughPoint1
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the grade at throughpoint 2
		/// </summary>
		public Double GradeAtThroughPoint2
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the highlow point station
		/// </summary>
		public Double HighLowPointStation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the highlow point elevation
		/// </summary>
		public Double HighLowPointElevation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the PVI station
		/// </summary>
		public Double PVIStation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the PVI elevation
		/// </summary>
		public Double PVIElevation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the tangent offset at the PVI
		/// </summary>
		public Double TangentOffsetAtPVI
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
		///  Gets or sets the through point 1 elevation
		/// </summary>
		public Double ThroughPoint1Elevation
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
		///  Gets or sets the through point 2 elevation
		/// </summary>
		public Double ThroughPoint2Elevation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the through point 3 station
		/// </summary>
		public Double ThroughPoint3Station
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the through point 3 elevation
		/// </summary>
		public Double ThroughPoint3Elevation
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the type of vertical curve
		/// </summary>
		public CivProfileEntityVerticalCurveType CurveType
		{
			get; set;
		}

		#endregion

		/// <summary>
		///  Initializes a new instance of the CivProfileEntityParabolaSymmetric class
		/// </summary>
		public CivProfileEntityParabolaSymmetric()
		{
			Initialize();
		}

		/// <summary>
		///  Initializes all object properties of the class
		/// </summary>
		private void Initialize()
		{
			// CurveType stays Undefined until Read or a caller sets it. All doubles default to 0.
			CurveType = CivProfileEntityVerticalCurveType.Undefined;
		}

		/// <summary>
		///  Reads all object properties of the class from a binary stream
		/// </summary>
		/// <param name="br">Binary reader</param>
		public override void Read(BinaryReader br)
		{
			base.Read(br);

			// Thirteen doubles follow the base fields in this fixed order: radius, K, M, three
			// grades, two through-point grades, high/low point, PVI and tangent offset.
			Radius = br.ReadDouble();
			KValue = br.ReadDouble();
			MValue = br.ReadDouble();
			GradeIn = br.ReadDouble();
			GradeOut = br.ReadDouble();
			GradeChange = br.ReadDouble();
			GradeAtThroughPoint1 = br.ReadDouble();
			GradeAtThroughPoint2 = br.ReadDouble();
			HighLowPointStation = br.ReadDouble();
			HighLowPointElevation = br.ReadDouble();
			PVIStation = br.ReadDouble();
			PVIElevation = br.ReadDouble();
			TangentOffsetAtPVI = br.ReadDouble();

			// The through points are stored as all three stations and then all three elevations,
			// not as station/elevation pairs. Write uses the same grouping. Reordering either side
			// alone shifts every later value.
			ThroughPoint1Station = br.ReadDouble();
			ThroughPoint2Station = br.ReadDouble();
			ThroughPoint3Station = br.ReadDouble();
			ThroughPoint1Elevation = br.ReadDouble();
			ThroughPoint2Elevation = br.ReadDouble();
			ThroughPoint3Elevation = br.ReadDouble();
			// The name must match a CivProfileEntityVerticalCurveType member, or Enum.Parse
			// throws.
			CurveType = (CivProfileEntityVerticalCurveType)Enum.Parse(typeof(CivProfileEntityVerticalCurveType), IoHelper.ReadString(br));
		}

		/// <summary>
		///  Writes all object properties of the class to a binary stream
		/// </summary>
		/// <param name="bw">Binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			// Must mirror Read exactly, including the station-then-elevation grouping of the
			// through points.
			base.Write(bw);

			bw.Write(Radius);
			bw.Write(KValue);
			bw.Write(MValue);
			bw.Write(GradeIn);
			bw.Write(GradeOut);
			bw.Write(GradeChange);
			bw.Write(GradeAtThroughPoint1);
			bw.Write(GradeAtThroughPoint2);
			bw.Write(HighLowPointStation);
			bw.Write(HighLowPointElevation);
			bw.Write(PVIStation);
			bw.Write(PVIElevation);
			bw.Write(TangentOffsetAtPVI);

			// Stations first, then elevations, as Read expects.
			bw.Write(ThroughPoint1Station);
			bw.Write(ThroughPoint2Station);
			bw.Write(ThroughPoint3Station);
			bw.Write(ThroughPoint1Elevation);
			bw.Write(ThroughPoint2Elevation);
			bw.Write(ThroughPoint3Elevation);
			IoHelper.Write(bw, CurveType.ToString());
		}

		/// <summary>
		///  Returns all object properties of the class as text
		/// </summary>
		/// <returns>Object properties as text</returns>
		public override string AsText()
		{
			StringBuilder result = new StringBuilder();

			result.Append(base.AsText());
			result.AppendFormat("CurveType             : {0}\n", CurveType);
			result.AppendFormat("Radius                : {0}\n", Radius);
			result.AppendFormat("K / M                 : {0} / {1}\n", KValue, MValue);
			result.AppendFormat("Grade In/Out          : {0} / {1}\n", GradeIn, GradeOut);
			result.AppendFormat("Grade Change          : {0}\n", GradeChange);
			result.AppendFormat("Grade At TP 1 / 2     : {0} / {1}\n", GradeAtThroughPoint1, GradeAtThroughPoint2);
			result.AppendFormat("HL Point Station/Elev : {0} / {1}\n", HighLowPointStation, HighLowPointElevation);
			result.AppendFormat("PCI Station/Elev      : {0} / {1}\n", PVIStation, PVIElevation);
			result.AppendFormat("TangentOffsetAtPVI    : {0}\n", TangentOffsetAtPVI);
			// Shown as pairs here, although the stream groups stations and elevations separately.
			result.AppendFormat("TP1 Station/Elevation : {0} / {1}\n", ThroughPoint1Station, ThroughPoint1Elevation);
			result.AppendFormat("TP2 Station/Elevation : {0} / {1}\n", ThroughPoint2Station, ThroughPoint2Elevation);
			result.AppendFormat("TP3 Station/Elevation : {0} / {1}\n", ThroughPoint3Station, ThroughPoint3Elevation);

			return result.ToString();
		}
	}
}
