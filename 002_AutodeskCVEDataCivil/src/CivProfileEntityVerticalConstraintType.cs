/*
 * Names the vertical constraint choices for a profile entity, with every member given an explicit
 * value, so reordering the members keeps each stored number.
 */
namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values run from 0 to 38 with no gaps.
    /// </summary>
    public enum CivProfileEntityVerticalConstraintType
    {
        /// <summary>
        /// Zero is the value an unassigned field of this type holds.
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
        /// <summary>
        /// NoConstraints is a real choice at 17, distinct from Undefined at zero.
        /// </summary>
        NoConstraints = 17,
        BestFit = 18,
        /// <summary>
        /// From here to CompoundCurveB11B21, members with the same name prefix are not grouped by
        /// number, so look each one up by name.
        /// </summary>
        CircularCurveB16 = 19,
        VerticalCurveA11 = 20,
        VerticalCurveA21 = 21,
        CompoundCurveA11B16 = 22,
        CircularCurveC16 = 23,
        ParabolicCurvePvi = 24,
        CircularCurveZero = 25,
        CircularCurveB11 = 26,
        CompoundCurveA16B21 = 27,
        LineTangentC21 = 28,
        ParabolicCurveMin = 29,
        ParabolicCurveMax = 30,
        CompoundCurveA11A21 = 31,
        ParabolicCurveZero = 32,
        CircularCurveB21 = 33,
        CompoundCurveB16C16 = 34,
        CircularCurveA11 = 35,
        CircularCurveA21 = 36,
        CompoundCurveB11B21 = 37,
        /// <summary>
        /// Casting an int above 38 gives an unnamed value rather than Unknown.
        /// </summary>
        Unknown = 38
    }
}
