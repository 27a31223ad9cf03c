/*
 * Lists the constraint kinds for arc alignment entities; Undefined is 0 and the default, and
 * values follow declaration order, so inserting a member renumbers later ones.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentEntityArcConstraintType
	{
		Undefined,
		ThreePoints,
		CenterRadius,
		CenterPassThroughPoint,
		PassThroughRadius,
		PassThroughHoldEnd,
		PassThroughDirection,
		Radius,
		PassThrough,
		RadiusAndLength,
		BestFitArc,
		End,
		Start,
		Center,
		PIRad,
		End_Start,
		End_PIRad,
		End_Center,
		Start_Center,
		Start_PIRad,
		Center_PIRad,
		Circumference,
		Unknown
	}
}
