/*
 * Names pipe sub-entity kinds; None takes zero, so an unassigned field reads as None, and Unknown
 * is 9.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivPipeSubEntityType
    {
        None = 0,
        Curved = 1,
        Flex = 2,
        Segmented = 3,
        Straight = 4,
        Curve = 5,
        Entire = 6,
        Line = 7,
        Structure = 8,
        Unknown = 9
    }
}
