namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Undefined (0) is the unset default; real shapes start at 1.
    /// </summary>
    public enum CivBoundingShapeType
    {
        Undefined = 0,
        Box = 1,
        Cylinder = 2,
        Sphere = 3
    }
}
