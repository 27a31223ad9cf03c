/*
 * Enumerates constraint types, numbered 0 to 5 in declaration order.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntitySCSSCSConstraintType
	{
		Undefined = 0,
		Unknown,
		SCS_SE_Curve_Param,
		SCS_SE_Curve_EE,
		SCS_SE_Curve_StartDir,
		SCS_SE_Curve_EndDir
	}
}
