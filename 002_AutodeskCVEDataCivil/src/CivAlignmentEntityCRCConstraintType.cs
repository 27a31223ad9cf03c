/*
 * Lists the constraint kinds for CRC alignment entities; Undefined, 0, is the default.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntityCRCConstraintType
	{
		Undefined,
		Radius1,
		Radius2,
		Crc_EE_ee_pi,
		Crc_2EE_SE,
		Unknown
	}
}
