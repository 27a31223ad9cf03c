/*
 * Lists the constraint kinds for multiple-segment alignment entities; Undefined, 0, is the
 * default.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntityMultipleSegmentsConstraintType
	{
		Undefined,
		RadiiAndLengths,
		RatiosAndLengths,
		KeyPoints,
		Multiple_Radius,
		Multiple_Parameter,
		Multiple_Length,
		Unknown
	}
}
