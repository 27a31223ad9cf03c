/*
 * Names corridor baseline kinds; None takes zero, so an unassigned field reads as None.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivCorridorBaselineType
    {
        None = 0,
        MainBaseline = 1,
        OffsetBaseline = 2,
        HardcodedOffsetBaseline = 3,
        Corridor = 4,
        WidthParameters = 5,
        Wall = 6,
        Offset = 7
    }
}
