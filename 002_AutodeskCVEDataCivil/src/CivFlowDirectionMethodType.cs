/*
 * Names flow direction methods; None takes zero, so an unassigned field reads as None, and Unknown
 * is last.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivFlowDirectionMethodType
    {
        None = 0,
        Bidirectional = 1,
        BySlope = 2,
        EndToStart = 3,
        StartToEnd = 4,
        Inverts = 5,
        Loop = 6,
        DatumElevation = 7,
        Unknown = 8
    }
}
