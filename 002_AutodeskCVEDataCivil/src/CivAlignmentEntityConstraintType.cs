/*
 * Lists the general constraint kinds for alignment entities; Undefined, 0, is the default.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntityConstraintType
	{
		Undefined,
		Fixed,
		Free,
		Float,
		FloatOnNext,
		FloatOnPrevious,
		Direction,
		Length,
		None,
		Radius,
		Unknown
	}
}
