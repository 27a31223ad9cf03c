/*
 * Names the constraint choices for an STS alignment entity, from Undefined to Unknown.
 */
namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values are explicit and run from 0 to 16 with no gaps.
    /// </summary>
    public enum CivAlignmentEntitySTSConstraintType
    {
        /// <summary>
        /// Being zero, Undefined is what an unassigned field or default value of this enum yields.
        /// </summary>
        Undefined = 0,
        Spiral1LengthSpiral2Length = 1,
        TangentLength = 2,
        Spiral1AValSpiral2AVal = 3,
        SpiralLengthTangentPassPt = 4,
        SpiralLengthTangentLength = 5,
        SpiralAValTangentPassPt = 6,
        SpiralAValTangentLength = 7,
        Sts_SE_PIRAD_EE = 8,
        Sts_SE_StartDir_EE = 9,
        Sts_SE_EndDir_EE = 10,
        Sts_RAD_EE_EndDir = 11,
        Sts_RAD_EE_SE = 12,
        Sts_CW_EE_EndDir = 13,
        Sts_CW_EE_Length = 14,
        Sts_CW_SE_EE = 15,
        /// <summary>
        /// Casting an int above 16 gives an unnamed value, not Unknown.
        /// </summary>
        Unknown = 16
    }
}
