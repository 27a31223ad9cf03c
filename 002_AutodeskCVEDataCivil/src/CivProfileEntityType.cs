/*
 * Names profile entity kinds; Undefined takes zero, and None is a separate member at 1.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivProfileEntityType
    {
        Undefined = 0,
        None = 1,
        Tangent = 2,
        Circular = 3,
        ParabolaSymmetric = 4,
        ParabolaAsymmetric = 5,
        Line = 6,
        TangentBased = 7,
        Parabola = 8,
        TangentTangent = 9,
        Unknown = 10
    }
}
