namespace Autodesk.CVE.Data.Civil
{
    /// <summary>
    /// Collection of extensions to the enumerations for this namespace.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Return the <see cref="CivAlignmentType"/> as a number that is unique
        /// </summary>
        public static int AsUniqueNumber(this CivAlignmentType value)
        {
            // Fixed values 1 to 5 stay stable if the enum's own ordinal values change; any other
            // value maps to 0.
            if (value == CivAlignmentType.Centerline)
            {
                return 1;
            }
            if (value == CivAlignmentType.CurbReturn )
            {
                return 2;
            }
            if (value == CivAlignmentType.Offset)
            {
                return 3;
            }
            if (value == CivAlignmentType.Utility)
            {
                return 4;
            }
            if (value == CivAlignmentType.Rail)
            {
                return 5;
            }
            return 0;
        }

        /// <summary>
        /// Return the <see cref="CivAlignmentSubEntityType"/> as a number that is unique
        /// </summary>
        public static int AsUniqueNumber(this CivAlignmentSubEntityType value)
        {
            // Arc, line and spiral map to 1, 2 and 3; anything else returns 0.
            if (value == CivAlignmentSubEntityType.Arc )
            {
                return 1;
            }
            if (value == CivAlignmentSubEntityType.Line)
            {
                return 2;
            }
            if (value == CivAlignmentSubEntityType.Spiral)
            {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Return the <see cref="CivProfileEntityType"/> as a number that is unique
        /// </summary>
        public static int AsUniqueNumber(this CivProfileEntityType value)
        {
            // Values 1 to 4 are fixed by this mapping, not by the enum order; unmatched values
            // return 0.
            if (value == CivProfileEntityType.Circular)
            {
                return 1;
            }
            if (value == CivProfileEntityType.Tangent)
            {
                return 2;
            }
            if (value == CivProfileEntityType.ParabolaAsymmetric)
            {
                return 3;
            }
            if (value == CivProfileEntityType.ParabolaSymmetric)
            {
                return 4;
            }
            return 0;
        }
    }
}
