namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values run from 0 to 18 with no gaps.
    /// </summary>
    public enum CivProfileEntityVerticalConstraintType
    {
        /// <summary>
        /// Undefined (0) is the unset default, while NoConstraints (17) is a value that is set on
        /// purpose.
        /// </summary>
        Undefined = 0,
        CurveLength = 1,
        KValue = 2,
        Radius = 3,
        PassThroughPt = 4,
        PassThroughPt1AndPt2 = 5,
        ThreePassPoints = 6,
        TwoPassPointsAndGrade = 7,
        TwoPassPointsAndParameter = 8,
        PreviousSubEntPassPtAndParameter = 9,
        NextSubEntPassPtAndParameter = 10,
        PreviousSubEntPassPtWithGrade = 11,
        NextSubEntPassPtWithGrade = 12,
        PreviousSubEntEndAndPassPt = 13,
        NextSubEntEndAndPassPt = 14,
        PassThroughPt1 = 15,
        PassThroughPt2 = 16,
        NoConstraints = 17,
        BestFit = 18
    }
}
