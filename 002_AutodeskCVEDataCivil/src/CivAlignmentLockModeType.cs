/*
 * Names alignment lock modes as explicit integers from Undefined at 0 to Unknown at 6.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivAlignmentLockModeType
    {
        Undefined = 0,
        Geometry = 1,
        Station = 2,
        /// <summary>
        /// None is a real mode at 3, distinct from Undefined.
        /// </summary>
        None = 3,
        MineToYours = 4,
        YoursToMine = 5,
        Unknown = 6
    }
}
