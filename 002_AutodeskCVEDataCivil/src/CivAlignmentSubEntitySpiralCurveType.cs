/*
 * Names how a spiral sub-entity relates to a curve, numbered 0 to 5.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentSubEntitySpiralCurveType
    {
        Undefined = 0,
        In = 1,
        Out = 2,
        SpiralCurveSpiral = 3,
        SpiralSpiral = 4,
        Unknown = 5
    }
}
