namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Values are explicit and run from 0 to 10.
    /// </summary>
    public enum InvalidItemReason
    {
        /// <summary>
        /// Undefined (0) is the value of an unset reason.
        /// </summary>
        Undefined = 0,
        Unsupported = 1,
        /// <summary>
        /// E.g. the item is not destroyed but is not connected to the root (document).
        /// </summary>
        RottenArchitecture = 2,
        CastFailed = 3,
        /// <summary>
        /// E.g. GetAlignment(), GetCorridor(), etc.
        /// </summary>
        GetObjectFailed = 4,
        /// <summary>
        /// E.g. GetAssembly(), GetProfile(), etc.
        /// </summary>
        GetFromCollectionFailed = 5,
        GetTrianglesFailed = 6,
        /// <summary>
        /// Values 7 to 10 each name an empty count or a zero length.
        /// </summary>
        ZeroTriangles = 7,
        ZeroPoints = 8,
        ZeroEntities = 9,
        ZeroLength = 10
    }
}
