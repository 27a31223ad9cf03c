#region Using directives

using System;
using System.IO;
using System.Text;

using Ignytion.Math.Core;

#endregion

namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Civil Alignment Sub-Entity Spiral.
	/// </summary>
	public class CivAlignmentSubEntitySpiral : CivAlignmentSubEntity
	{
		#region Properties
		/// <summary>
		/// Sub Entity Type.
		/// </summary>
		public override CivAlignmentSubEntityType SubEntityType
		{
			get { return CivAlignmentSubEntityType.Spiral; }
		}
		/// <summary>
		/// Radial Point.
		/// </summary>
		public Vec2D RadialPoint { get; set; }
		/// <summary>
		/// SPIPoint.
		/// </summary>
		public Vec2D SPIPoint { get; set; }

		/// <summary>
		/// A Value.
		/// </summary>
		public double AValue { get; set; }
		/// <summary>
		/// K Value.
		/// </summary>
		public double KValue { get; set; }
		/// <summary>
		/// P Value.
		/// </summary>
		public double PValue { get; set; }

		/// <summary>
		/// Compound.
		/// </summary>
		public bool Compound { get; set; }
		/// <summary>
		/// Short Tangent.
		/// </summary>
		public double ShortTangent { get; set; }
		/// <summary>
		/// Long Tangent.
		/// </summary>
		public double LongTangent { get; set; }
		/// <summary>
		/// Radius In.
		/// </summary>
		public double RadiusIn { get; set; }
		/// <summary>
		/// Radius Out.
		/// </summary>
		public double RadiusOut { get; set; }
		/// <summary>
		/// Start Direction.
		/// </summary>
		public double StartDirection { get; set; }
		/// <summary>
		/// End Direction.
		/// </summary>
		public double EndDirection { get; set; }
		/// <summary>
		/// Total X.
		/// </summary>
		public double TotalX { get; set; }
		/// <summary>
		/// Total Y.
		/// </summary>
		public double TotalY { get; set; }
		/// <summary>
		/// Delta.
		/// </summary>
		public double Delta { get; set; }
		/// <summary>
		/// Minimum Transition Length.
		/// </summary>
		public double MinimumTransitionLength { get; set; }
		/// <summary>
		/// SPI Angle.
		/// </summary>
		public double SPIAngle { get; set; }
		/// <summary>
		/// SPI Station.
		/// </summary>
		public double SPIStation { get; set; }

		/// <summary>
		/// Curve Type.
		/// </summary>
		public CivAlignmentSubEntitySpiralCurveType CurveType { get; set; }
		/// <summary>
		/// Direction.
		/// </summary>
		public CivAlignmentSubEntitySpiralDirectionType Direction { get; set; }
		/// <summary>
		/// Spiral Definition.
		/// </summary>
		public CivAlignmentSubEntitySpiralType SpiralDefinition { get; set; }
		#endregion

		#region (De-)Construction
		/// <summary>
		/// Standard CTOR.
		/// </summary>
		public CivAlignmentSubEntitySpiral()
		{
			// Fresh instances get the Undefined enum members and default points, so Write works
			// even if nothing was assigned.
			Initialize();
		}

		/// <summary>
		/// Initialize.
		/// </summary>
		private void Initialize()
		{
			RadialPoint = default(Vec2D);
			SPIPoint = default(Vec2D);
			CurveType = CivAlignmentSubEntitySpiralCurveType.Undefined;
			Direction = CivAlignmentSubEntitySpiralDirectionType.Undefined;
			SpiralDefinition = CivAlignmentSubEntitySpiralType.Undefined;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Read.
		/// </summary>
		/// <param name="br">binary reader</param>
		public override void Read(BinaryReader br)
		{
			// The base fields come first, matching Write. The stream has no field tags, so every
			// read below must follow the exact order and types of Write.
			base.Read(br);

			// The flag is one byte and comes before the doubles, unlike its place in the property
			// list.
			Compound = br.ReadBoolean();

			AValue = br.ReadDouble();
			KValue = br.ReadDouble();
			PValue = br.ReadDouble();

			ShortTangent = br.ReadDouble();
			LongTangent = br.ReadDouble();
			RadiusIn = br.ReadDouble();
			RadiusOut = br.ReadDouble();
			StartDirection = br.ReadDouble();
			EndDirection = br.ReadDouble();
			TotalX = br.ReadDouble();
			TotalY = br.ReadDouble();
			Delta = br.ReadDouble();
			MinimumTransitionLength = br.ReadDouble();
			SPIAngle = br.ReadDouble();
			SPIStation = br.ReadDouble();

			// The enums are stored by member name, not by number. Renaming a member makes older
			// streams fail to load, but reordering members does not. Enum.Parse throws
			// ArgumentException for a name it does not know.
			RadialPoint = IoHelper.ReadVec2D(br);
			SPIPoint = IoHelper.ReadVec2D(br);
			CurveType = (CivAlignmentSubEntitySpiralCurveType)Enum.Parse(typeof(CivAlignmentSubEntitySpiralCurveType),
				IoHelper.ReadString(br));
			Direction = (CivAlignmentSubEntitySpiralDirectionType)Enum.Parse(typeof(CivAlignmentSubEntitySpiralDirectionType),
				IoHelper.ReadString(br));
			SpiralDefinition = (CivAlignmentSubEntitySpiralType)Enum.Parse(typeof(CivAlignmentSubEntitySpiralType),
				IoHelper.ReadString(br));
		}
		/// <summary>
		/// Write.
		/// </summary>
		/// <param name="bw">binary writer</param>
		public override void Write(BinaryWriter bw)
		{
			// Any change to the order or types here must be made in Read too.
			base.Write(bw);

			bw.Write(Compound);

			bw.Write(AValue);
			bw.Write(KValue);
			bw.Write(PValue);

			bw.Write(ShortTangent);
			bw.Write(LongTangent);
			bw.Write(RadiusIn);
			bw.Write(RadiusOut);
			bw.Write(StartDirection);
			bw.Write(EndDirection);
			bw.Write(TotalX);
			bw.Write(TotalY);
			bw.Write(Delta);
			bw.Write(MinimumTransitionLength);
			bw.Write(SPIAngle);
			bw.Write(SPIStation);

			IoHelper.Write(bw, RadialPoint);
			IoHelper.Write(bw, SPIPoint);
			// ToString gives the member name. For a value with no member it gives the digits,
			// which Enum.Parse also accepts when reading.
			IoHelper.Write(bw, CurveType.ToString());
			IoHelper.Write(bw, Direction.ToString());
			IoHelper.Write(bw, SpiralDefinition.ToString());
		}
		/// <summary>
		/// Interpret Sub-Entity as String.
		/// </summary>
		/// <returns>Sub-Entity as String</returns>
		public override string AsText()
		{
			// This is a display summary only and is never parsed back. Numbers use the current
			// culture, and lines end with "\n".
			var sb = new StringBuilder();
			sb.Append(base.AsText());

			sb.AppendFormat("   CurveType                : {0}\n", CurveType);
			sb.AppendFormat("   Direction                : {0}\n", Direction);
			sb.AppendFormat("   SpiralDefinition         : {0}\n", SpiralDefinition);

			sb.AppendFormat("   RadialPoint              : {0}\n", RadialPoint);
			sb.AppendFormat("   SPIPoint                 : {0}\n", SPIPoint);
			sb.AppendFormat("   Compound                 : {0}\n", Compound);
			sb.AppendFormat("   A/K/P                    : {0} / {1} / {2}\n", AValue, KValue,
				PValue);
			sb.AppendFormat("   Short/Long Tangent       : {0} / {1}\n", ShortTangent, LongTangent);
			sb.AppendFormat("   Radius In/Out            : {0} / {1}\n", RadiusIn, RadiusOut);
			sb.AppendFormat("   Start/End Direction      : {0} / {1}\n", StartDirection,
				EndDirection);
			sb.AppendFormat("   Total X/Y                : {0} / {1}\n", TotalX, TotalY);
			sb.AppendFormat("   SPI Station/Angle        : {0} / {1}\n", SPIStation, SPIAngle);
			sb.AppendFormat("   Delta                    : {0}\n", Delta);
			sb.AppendFormat("   MinimumTransitionLength  : {0}\n", MinimumTransitionLength);

			return sb.ToString();
		}
		#endregion
	}
}
