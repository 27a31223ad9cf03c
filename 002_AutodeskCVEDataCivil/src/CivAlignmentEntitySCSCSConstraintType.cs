/*
 * Enumerates constraint types as int values that count up by one from Undefined, which is zero.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntitySCSCSConstraintType
	{
		Undefined = 0,
		Unknown,
		/// <summary>
		/// Values continue from Unknown (1), so this member is 2 and the last is 24; inserting a
		/// member shifts every later number.
		/// </summary>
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
}
