/*
 * Names flow directions; StartToEnd and EndToStart have different numbers than in
 * CivFlowDirectionMethodType, so convert by name, not by integer cast.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivFlowDirectionType
    {
        None = 0,
        Bidirectional = 1,
        EndToStart = 2,
        StartToEnd = 3,
        Backward = 4,
        Dynamic = 5,
        Forward = 6,
        Unknown = 7
    }
}
