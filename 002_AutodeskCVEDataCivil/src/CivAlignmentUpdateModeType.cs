/*
 * Names alignment update modes; the names and numbers match those of CivProfileUpdateType.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentUpdateModeType
    {
        Undefined = 0,
        Dynamic = 1,
        Static = 2,
        Lock = 3,
        Unknown = 4
    }
}
