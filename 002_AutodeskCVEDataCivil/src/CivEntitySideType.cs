/*
 * Names the side of an entity, from Undefined at 0 to Unknown at 3.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivEntitySideType
    {
        Undefined = 0,
        Left = 1,
        Right = 2,
        Unknown = 3
    }
}
