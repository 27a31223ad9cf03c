namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Undefined is 0 and the default. RadiusRadiusLength is 1 by declaration order.
	/// </summary>
	public enum CivAlignmentEntityCTCConstraintType
	{
		Undefined,
		RadiusRadiusLength,
		Ctc_EE_pi,
		Ctc_SE_ee_pi
	}
}
