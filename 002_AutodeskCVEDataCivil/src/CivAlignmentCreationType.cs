/*
 * Enumerates the ways an alignment was created; Undefined, 0, is the default.
 */
namespace Autodesk.CVE.Data.Civil
{
	public enum CivAlignmentCreationType
	{
		Undefined,
		RuleBased,
		Manual,
		AutoDetect,
		GeometryOnly,
		StationingOnly,
		Unknown,
		FreeForm
	}
}
