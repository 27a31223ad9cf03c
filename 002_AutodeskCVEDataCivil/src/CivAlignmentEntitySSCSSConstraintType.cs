/*
 * Lists the constraint choices for an SSCSS alignment entity as explicit integers, from Undefined
 * at zero to Unknown at 9.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentEntitySSCSSConstraintType
    {
        /// <summary>
        /// Zero is also what an unassigned field of this type holds.
        /// </summary>
        Undefined = 0,
        Sp1LenSp2LenRadiusPt = 1,
        Sp1LenSp2LenPt1Pt2 = 2,
        Sp1AValSp2AValRadiusPt = 3,
        Sp1AValSp2AValPt1Pt2 = 4,
        Ssc_StartDir_SE = 5,
        Ssc_CurveLength_SE = 6,
        Ssc_CurveRad_SE = 7,
        Ssc_Parameter_SE = 8,
        Unknown = 9
    }
}
