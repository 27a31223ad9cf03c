/*
 * Names subassembly geometry generation modes as explicit integers, from Undefined at zero to
 * Unknown at 8.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivSubassemblyGeometryGenerateMode
    {
        Undefined = 0,
        HardCoded = 1,
        Com = 2,
        Net = 3,
        Vba = 4,
        Connected = 5,
        Disconnected = 6,
        ConnectedSurfacesExcept = 7,
        Unknown = 8
    }
}
