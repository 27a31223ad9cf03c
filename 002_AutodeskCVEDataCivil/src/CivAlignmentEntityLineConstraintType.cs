/*
 * Lists the constraint kinds for line alignment entities; Undefined, 0, is the default.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntityLineConstraintType
	{
		Undefined,
		TwoPoints,
		ThroughPoint,
		Length,
		NoConstraint,
		BestFit,
		None,
		EE,
		SE,
		SS,
		ES,
		Unknown
	}
}
