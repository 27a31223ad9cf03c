/*
 * Names spiral sub-entity directions, from Undefined at 0 to Unknown at 5.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentSubEntitySpiralDirectionType
    {
        Undefined = 0,
        Left = 1,
        Right = 2,
        Outward = 3,
        Inward = 4,
        Unknown = 5
    }
}
