/*
 * Lists spiral alignment entity constraint choices, numbered 0 to 5, with Undefined first and
 * Unknown last.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentEntitySpiralConstraintType
    {
        Undefined = 0,
        StartPtAndDirRadiusLength = 1,
        StartPtAndDirStartAndEndRadiusLength = 2,
        SpiralCurveLength = 3,
        Parameter = 4,
        Unknown = 5
    }
}
