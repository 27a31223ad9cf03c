/*
 * Names the three alignment sub-entity kinds, bracketed by Undefined at 0 and Unknown at 4.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentSubEntityType
    {
        Undefined = 0,
        Line = 1,
        Arc = 2,
        Spiral = 3,
        Unknown = 4
    }
}
