namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values are explicit and run from 0 to 10 with no gaps.
    /// </summary>
    public enum CivProfileEntityConstraintType
    {
        /// <summary>
        /// An unassigned field reads as Undefined, not Fixed.
        /// </summary>
        Undefined = 0,
        Fixed = 1,
        Free = 2,
        Float = 3,
        FloatOnNext = 4,
        FloatOnPrevious = 5,
        Elevation = 6,
        Length = 7,
        None = 8,
        Radius = 9,
        Unknown = 10
    }
}
