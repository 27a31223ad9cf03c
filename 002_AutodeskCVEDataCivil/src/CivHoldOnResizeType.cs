namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// None (0) is also the value of an unassigned field, so an unset field reads as "no resize".
    /// </summary>
    public enum CivHoldOnResizeType
    {
        /// <summary>
        /// No resize.
        /// </summary>
        None = 0,
        /// <summary>
        /// Maintain the independent centerline.
        /// </summary>
        Centerline = 1,
        /// <summary>
        /// Maintain the independent crown of the pipes in the network.
        /// </summary>
        Crown = 2,
        /// <summary>
        /// Maintain the independent inverts of the pipes in the network.
        /// </summary>
        Invert = 3,
        Slope = 4,
        ElevationDifference = 5,
        Diameter = 6,
        Unknown = 7
    }
}
