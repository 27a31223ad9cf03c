namespace Autodesk.CVE.Data.Civil
{
	using System;
	using System.IO;
	using System.Text;

	using Ignytion.Math.Core;

	/// <summary>
	///  Circular profile entity class object definition
	/// </summary>
	public class CivProfileEntityCircular : CivProfileEntity
	{
		#region Property(s)

		/// <summary>
		///  Gets the type of profile entity
		/// </summary>
		public override CivProfileEntityType EntityType
		{
			get { return CivProfileEntityType.Circular; }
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
		///  Gets or sets the type of vertical curve
		/// </summary>
		public CivProfileEntityVerticalCurveType CurveType
		{
			get; set;
		}

		#endregion

		/// <summary>
		///  Initializes a new instance of the CivProfileEntityCircular class
		/// </summary>
		public CivProfileEntityCircular()
		{
			Initialize();
		}

		/// <summary>
		///  Initializes all object properties of the class
		/// </summary>
		private void Initialize()
		{
			// CurveType stays Undefined until Read or a caller sets it. The double properties keep
			// their default of 0.
			CurveType = CivProfileEntityVerticalCurveType.Undefined;
		}

		/// <summary>
		///  Reads all object properties of the class from a binary stream
		/// </summary>
		/// <param name="br">Binary reader</param>
		public override void Read(BinaryReader br)
		{
			// Base entity fields come first in the stream. Read and Write here must list the same
			// fields in the same order, because the stream holds no field names or tags.
			base.Read(br);

			Radius = br.ReadDouble();
			KValue = br.ReadDouble();
			MValue = br.ReadDouble();
			GradeIn = br.ReadDouble();
			GradeOut = br.ReadDouble();
			GradeChange = br.ReadDouble();
			HighLowPointStation = br.ReadDouble();
			HighLowPointElevation = br.ReadDouble();
			PVIStation = br.ReadDouble();
			PVIElevation = br.ReadDouble();
			TangentOffsetAtPVI = br.ReadDouble();
			// The curve type is stored by its enum member name, not its number. Enum.Parse throws
			// if the name is not a member of CivProfileEntityVerticalCurveType, so renaming a
			// member stops older streams from loading.
			CurveType = (CivProfileEntityVerticalCurveType)Enum.Parse(typeof(CivProfileEntityVerticalCurveType), IoHelper.ReadString(br));
		}

		/// <summary>
		///  Writes all object properties of the class to a binary stream
		/// </summary>
		/// <param name="bw">Binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			// Must mirror Read: base fields, then eleven doubles, then the curve-type name.
			base.Write(bw);

			bw.Write(Radius);
			bw.Write(KValue);
			bw.Write(MValue);
			bw.Write(GradeIn);
			bw.Write(GradeOut);
			bw.Write(GradeChange);
			bw.Write(HighLowPointStation);
			bw.Write(HighLowPointElevation);
			bw.Write(PVIStation);
			bw.Write(PVIElevation);
			bw.Write(TangentOffsetAtPVI);
			// The curve-type name stays last, matching Read.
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
			// Display order differs from stream order. This text is only for reading.
			result.AppendFormat("CurveType             : {0}\n", CurveType);
			result.AppendFormat("Radius                : {0}\n", Radius);
			result.AppendFormat("K / M                 : {0} / {1}\n", KValue, MValue);
			result.AppendFormat("Grade In/Out          : {0} / {1}\n", GradeIn, GradeOut);
			result.AppendFormat("Grade Change          : {0}\n", GradeChange);
			result.AppendFormat("HL Point Station/Elev : {0} / {1}\n", HighLowPointStation, HighLowPointElevation);
			result.AppendFormat("PCI Station/Elev      : {0} / {1}\n", PVIStation, PVIElevation);
			result.AppendFormat("TangentOffsetAtPVI    : {0}\n", TangentOffsetAtPVI);

			return result.ToString();
		}
	}
}
