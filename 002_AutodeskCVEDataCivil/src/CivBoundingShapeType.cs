/*
 * Names bounding shape options from 0 to 8; unlike several sibling enums it has no Unknown member
 * and ends at None.
 */
namespace Autodesk.CVE.Data.Civil
{
    public enum CivBoundingShapeType
    {
        Undefined = 0,
        Box = 1,
        Cylinder = 2,
        Sphere = 3,
        AllowOpenLoops = 4,
        StrictLoopOnly = 5,
        Rectangle = 6,
        Circle = 7,
        None = 8
    }
}
