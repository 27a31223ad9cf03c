/*
 * Names spiral sub-entity kinds as explicit integers, from Undefined at zero to Unknown at 11.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentSubEntitySpiralType
    {
        Undefined = 0,
        Clothoid = 1,
        JapaneseCubic = 2,
        SineHalfWave = 3,
        Bloss = 4,
        CubicParabola = 5,
        Sinusoidal = 6,
        BiQuadratic = 7,
        Cubic = 8,
        /// <summary>
        /// Sinusoid at 9 and Sinusoidal at 6 are separate members.
        /// </summary>
        Sinusoid = 9,
        Viennese = 10,
        Unknown = 11
    }
}
