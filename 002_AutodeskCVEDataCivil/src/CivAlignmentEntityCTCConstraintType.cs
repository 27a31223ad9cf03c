namespace Autodesk.CVE.Data.Civil
{
	/// <summary>
	/// Undefined is 0 and the default. The other member is 1 by declaration order.
	/// </summary>
	public enum CivAlignmentEntityCTCConstraintType
	{
		Undefined,
		RadiusRadiusLength
	}
}
