/*
 * Lists the constraint kinds for SCS alignment entities, from members named by spiral lengths and
 * AVal values to the Scs_ combinations; Undefined is 0 and the default, and Unknown, declared
 * last, has the highest value.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntitySCSConstraintType
	{
		Undefined,
		SpiralInRadiusSpiralOut,
		SpiralLenRadiusPassPt,
		SpiralLenRadiusArcLen,
		SpiralLenRadius,
		SpiralLength,
		SpInLenSpOutLen,
		SpInAValSpOutAVal,
		Spiral1AValRadiusSpiral2AVal,
		SpiralAValRadiusPassPt,
		SpiralAValRadiusArcLen,
		SpiralAValRadius,
		SpiralAVal,
		SpiralNoParameter,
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
		Scs_EE_EndDir_SE,
		Unknown
	}
}
