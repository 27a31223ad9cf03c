namespace Autodesk.CVE.Data.Civil
{
	using System;
	using System.IO;
	using System.Text;

	using Ignytion.Math.Core;

	/// <summary>
	///  Parabola asymmetric profile entity class object definition
	/// </summary>
	public class CivProfileEntityParabolaAsymmetric : CivProfileEntity
	{
		#region Property(s)

		/// <summary>
		///  Gets the type of profile entity
		/// </summary>
		public override CivProfileEntityType EntityType
		{
			get { return CivProfileEntityType.ParabolaAsymmetric; }
		}

		/// <summary>
		///  Gets or sets the K value
		/// </summary>
		public Double KValue
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the first asymmetric length
		/// </summary>
		public Double AsymmetricLength1
		{
			get; set;
		}

		/// <summary>
		///  Gets or sets the second asymmetric length
		/// </summary>
		public Double AsymmetricLength2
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
		///  Initializes a new instance of the CivProfileEntityParabolaAsymmetric class
		/// </summary>
		public CivProfileEntityParabolaAsymmetric()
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

			// This layout differs from the circular entity. K comes first, then the two asymmetric
			// lengths, with no radius or M value. The remaining eight doubles and the trailing
			// curve-type name follow the circular order.
			KValue = br.ReadDouble();
			AsymmetricLength1 = br.ReadDouble();
			AsymmetricLength2 = br.ReadDouble();
			GradeIn = br.ReadDouble();
			GradeOut = br.ReadDouble();
			GradeChange = br.ReadDouble();
			HighLowPointStation = br.ReadDouble();
			HighLowPointElevation = br.ReadDouble();
			PVIStation = br.ReadDouble();
			PVIElevation = br.ReadDouble();
			TangentOffsetAtPVI = br.ReadDouble();
			// The name must match a CivProfileEntityVerticalCurveType member, or Enum.Parse
			// throws. Renaming a member stops older streams from loading.
			CurveType = (CivProfileEntityVerticalCurveType)Enum.Parse(typeof(CivProfileEntityVerticalCurveType), IoHelper.ReadString(br));
		}

		/// <summary>
		///  Writes all object properties of the class to a binary stream
		/// </summary>
		/// <param name="bw">Binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			// Must mirror Read field for field, because the reader relies on position alone.
			base.Write(bw);

			bw.Write(KValue);
			bw.Write(AsymmetricLength1);
			bw.Write(AsymmetricLength2);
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
			result.AppendFormat("CurveType             : {0}\n", CurveType);
			result.AppendFormat("K                     : {0}\n", KValue);
			result.AppendFormat("AsymmetricLength 1/2  : {0} / {1}\n", AsymmetricLength1, AsymmetricLength2);
			result.AppendFormat("Grade In/Out          : {0} / {1}\n", GradeIn, GradeOut);
			result.AppendFormat("Grade Change          : {0}\n", GradeChange);
			result.AppendFormat("HL Point Station/Elev : {0} / {1}\n", HighLowPointStation, HighLowPointElevation);
			result.AppendFormat("PCI Station/Elev      : {0} / {1}\n", PVIStation, PVIElevation);
			result.AppendFormat("TangentOffsetAtPVI    : {0}\n", TangentOffsetAtPVI);

			return result.ToString();
		}
	}
}
