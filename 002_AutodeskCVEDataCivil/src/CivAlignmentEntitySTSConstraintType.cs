namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values are explicit and run from 0 to 7 with no gaps.
    /// </summary>
    public enum CivAlignmentEntitySTSConstraintType
    {
        /// <summary>
        /// An unassigned field of this type reads as Undefined.
        /// </summary>
        Undefined = 0,
        Spiral1LengthSpiral2Length = 1,
        TangentLength = 2,
        Spiral1AValSpiral2AVal = 3,
        SpiralLengthTangentPassPt = 4,
        SpiralLengthTangentLength = 5,
        SpiralAValTangentPassPt = 6,
        SpiralAValTangentLength = 7
    }
}
