namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values are explicit and run from 0 to 20 with no gaps, so reordering members keeps each
    /// number.
    /// </summary>
    public enum CivAlignmentEntityType
    {
        /// <summary>
        /// An unassigned field holds Undefined, never Line.
        /// </summary>
        Undefined = 0,
        Line = 1,
        Arc = 2,
        Spiral = 3,
        SpiralCurveSpiral = 4,
        SpiralLineSpiral = 5,
        SpiralLine = 6,
        LineSpiral = 7,
        SpiralCurve = 8,
        CurveSpiral = 9,
        SpiralSpiralCurveSpiralSpiral = 10,
        SpiralCurveSpiralCurveSpiral = 11,
        SpiralCurveSpiralSpiralCurveSpiral = 12,
        SpiralSpiral = 13,
        SpiralSpiralCurve = 14,
        CurveSpiralSpiral = 15,
        CurveLineCurve = 16,
        CurveCurveReverseCurve = 17,
        CurveReverseCurve = 18,
        MultipleSegments = 19,
        Unknown = 20
    }
}
