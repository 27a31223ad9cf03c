/*
 * Names alignment kinds as explicit integers, with Undefined at zero, so an unassigned field reads
 * as Undefined, and Unknown last.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentType
    {
        Undefined = 0,
        /// <summary>
        /// Standard centerline alignment.
        /// </summary>
        Centerline = 1,
        CurbReturn = 2,
        Offset = 3,
        Utility = 4,
        Rail = 5,
        Miscellaneous = 6,
        Unknown = 7
    }
}
