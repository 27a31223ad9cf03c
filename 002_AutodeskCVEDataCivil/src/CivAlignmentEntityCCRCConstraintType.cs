namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Undefined is 0 and the default. TransitionLengthRadius1Radius2Radius3 is 1 by declaration
	/// order.
	/// </summary>
	public enum CivAlignmentEntityCCRCConstraintType
	{
		Undefined,
		TransitionLengthRadius1Radius2Radius3,
		Ccrc_EE_ee_pi,
		Ccrc_SE_ee
	}
}
