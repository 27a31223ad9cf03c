/*
 * Names swept shape kinds from 0 to 15.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivSweptShapeType
    {
        Undefined = 0,
        Arched = 1,
        /// <summary>
        /// Circular at 2 and Circle at 10 are separate members.
        /// </summary>
        Circular = 2,
        CustomShape = 3,
        EggShaped = 4,
        Elliptical = 5,
        HorizontalElliptical = 6,
        Rectangular = 7,
        EccentricConic = 8,
        Conic = 9,
        Circle = 10,
        UserDefined = 11,
        Parabola = 12,
        EdgeOffset = 13,
        UserDefinedOffset = 14,
        Unknown = 15
    }
}
