// Stands in for the host CAD program's alignment and profile enumerations; the host is not on these machines.
// Only the members the extraction library names are declared. The first member of each enum is its default.

namespace Autodesk.Civil
{
	public enum AlignmentUpdateModeType
	{
		Dynamic,
		Lock
	}

	public enum AlignmentLockModeType
	{
		None,
		MineToYours,
		YoursToMine
	}

	public enum EntitySideType
	{
		Left,
		Right
	}

	public enum SpiralType
	{
		Clothoid,
		Bloss,
		Cubic,
		BiQuadratic,
		Sinusoid,
		Viennese,
		Unknown
	}
}

namespace Autodesk.Civil.DatabaseServices
{
	public enum AlignmentType
	{
		Centerline,
		CurbReturn,
		Offset,
		Miscellaneous,
		Rail
	}

	public enum AlignmentCreationType
	{
		AutoDetect,
		GeometryOnly,
		StationingOnly
	}

	public enum AlignmentEntityType
	{
		Line,
		Arc,
		Spiral,
		SpiralCurveSpiral,
		SpiralLineSpiral,
		SpiralLine,
		LineSpiral,
		SpiralCurve,
		CurveSpiral,
		SpiralSpiralCurveSpiralSpiral,
		MultipleSegments,
		SpiralCurveSpiralCurveSpiral,
		SpiralCurveSpiralSpiralCurveSpiral,
		SpiralSpiral,
		SpiralSpiralCurve,
		CurveSpiralSpiral,
		CurveLineCurve,
		CurveReverseCurve,
		CurveCurveReverseCurve
	}

	public enum AlignmentSubEntityType
	{
		Line,
		Arc,
		Spiral
	}

	public enum AlignmentEntityConstraintType
	{
		None,
		Direction,
		Length,
		Radius
	}

	public enum AlignmentLineConstraintType
	{
		None,
		EE,
		SE,
		SS,
		ES
	}

	public enum AlignmentArcConstraintType
	{
		End,
		Start,
		Center,
		PIRad,
		End_Start,
		End_PIRad,
		End_Center,
		Start_Center,
		Start_PIRad,
		Center_PIRad,
		Circumference
	}

	public enum AlignmentSpiralConstraintType
	{
		SpiralCurveLength,
		Parameter
	}

	public enum AlignmentSCSConstraintType
	{
		Scs_SE_PIRad_EE,
		Scs_SE_CenterRad_EE,
		Scs_SE_StartDir_EE,
		Scs_SE_EndDir_EE,
		Scs_SE_Parameter_EE,
		Scs_EE_CurveLength_SE,
		Scs_EE_Spiral1Length_SE,
		Scs_EE_Spiral2Length_SE,
		Scs_EE_Parameter_SE,
		Scs_EE_StartDir_SE,
		Scs_EE_EndDir_SE
	}

	public enum AlignmentSCSCSConstraintType
	{
		SCS_1_EE_StartDir_SE,
		SCS_1_EE_EndDir_SE,
		SCS_1_EE_Parameter_SE,
		SCS_1_EE_Spiral2Length_SE,
		SCS_2_EE_StartDir_SE,
		SCS_2_EE_EndDir_SE,
		SCS_2_EE_Parameter_SE,
		SCS_2_EE_Spiral1Length_SE,
		SCS_1SCS_2_CurveLength_SE,
		SCS_1_SCS_2_Dir_StartDir_SE,
		SCS_1_SCS_2_Dir_EndDir_SE,
		SCS_1_SCS_2_Rad_ArcDir_SE,
		SCS_1_SCS_2_Rad_StartDir_SE,
		SCS_1_SCS_2_Rad_EndDir_SE,
		SCS_1_SCS_2_Rad_CurveLength_SE,
		SCS_1_SCS_2_Param_CurveLength_SE,
		SCS_1_SCS_2_Param_StartDir_SE,
		SCS_1_SCS_2_Param_EndDir_SE,
		SCS_1_SCS_2_Param_ArcDir_SE,
		SCS_1_SCS_2_Rad_Param_SE,
		SCS_1_SCS_2_Param_Rad_SE,
		SCS_1_SCS_2_Len1_Param_SE,
		SCS_1_SCS_2_Len2_Param_SE
	}

	public enum AlignmentSCSSCSConstraintType
	{
		SCS_SE_Curve_Param,
		SCS_SE_Curve_EE,
		SCS_SE_Curve_StartDir,
		SCS_SE_Curve_EndDir
	}

	public enum AlignmentSSCSSConstraintType
	{
		Ssc_StartDir_SE,
		Ssc_CurveLength_SE,
		Ssc_CurveRad_SE,
		Ssc_Parameter_SE
	}

	public enum AlignmentSTSConstraintType
	{
		Sts_SE_PIRAD_EE,
		Sts_SE_StartDir_EE,
		Sts_SE_EndDir_EE,
		Sts_RAD_EE_EndDir,
		Sts_RAD_EE_SE,
		Sts_CW_EE_EndDir,
		Sts_CW_EE_Length,
		Sts_CW_SE_EE
	}

	public enum AlignmentMultipleSegmentsConstraintType
	{
		Multiple_Radius,
		Multiple_Parameter,
		Multiple_Length
	}

	public enum AlignmentCTCConstraintType
	{
		Ctc_EE_pi
	}

	public enum AlignmentCRCConstraintType
	{
		Crc_EE_ee_pi,
		Crc_2EE_SE
	}

	public enum AlignmentCCRCConstraintType
	{
		Ccrc_EE_ee_pi
	}

	public enum SpiralDirectionType
	{
		Outward,
		Inward
	}

	public enum SpiralCurveType
	{
		SpiralCurveSpiral,
		SpiralSpiral
	}

	public enum VerticalCurveType
	{
		Crest,
		Sag
	}

	public enum ProfileType
	{
		FG,
		EG,
		Design,
		Existing,
		Finished,
		TopFinished,
		BottomFinished
	}

	public enum ProfileUpdateType
	{
		Dynamic,
		Lock
	}

	/// <summary>
	/// Kinds of profile entity and of PVI. Line, Circular, TangentBased, Parabola and TangentTangent describe a PVI
	/// (ProfilePVI.PVIType); Tangent, Circular, ParabolaAsymmetric and ParabolaSymmetric describe an entity
	/// (ProfileEntity.EntityType). Each name has its own value.
	/// </summary>
	public enum ProfileEntityType
	{
		Line,
		Circular,
		TangentBased,
		Parabola,
		TangentTangent,
		Tangent,
		ParabolaAsymmetric,
		ParabolaSymmetric
	}

	public enum ProfileEntityConstraintType
	{
		None,
		Elevation,
		Length,
		Radius
	}

	public enum EntityVerticalConstraintType
	{
		CircularCurveB16,
		VerticalCurveA11,
		VerticalCurveA21,
		CompoundCurveA11B16,
		CircularCurveC16,
		ParabolicCurvePvi,
		CircularCurveZero,
		CircularCurveB11,
		CompoundCurveA16B21,
		LineTangentC21,
		ParabolicCurveMin,
		ParabolicCurveMax,
		CompoundCurveA11A21,
		ParabolicCurveZero,
		CircularCurveB21,
		CompoundCurveB16C16,
		CircularCurveA11,
		CircularCurveA21,
		CompoundCurveB11B21
	}
}
