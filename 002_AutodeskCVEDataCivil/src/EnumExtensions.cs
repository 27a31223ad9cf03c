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
        public static int AsUniqueNumber(this CivAlignmentType obj)
        {
            // Fixed values 1 to 5 stay stable if the enum's own ordinal values change; any other
            // value maps to 0.
            if (obj == CivAlignmentType.Centerline)
            {
                return 1;
            }
            if (obj == CivAlignmentType.CurbReturn )
            {
                return 2;
            }
            if (obj == CivAlignmentType.Offset)
            {
                return 3;
            }
            if (obj == CivAlignmentType.Utility)
            {
                return 4;
            }
            if (obj == CivAlignmentType.Rail)
            {
                return 5;
            }
            return 0;
        }

        /// <summary>
        /// Return the <see cref="CivAlignmentSubEntityType"/> as a number that is unique
        /// </summary>
        public static int AsUniqueNumber(this CivAlignmentSubEntityType obj)
        {
            // Arc, line and spiral map to 1, 2 and 3; anything else returns 0.
            if (obj == CivAlignmentSubEntityType.Arc )
            {
                return 1;
            }
            if (obj == CivAlignmentSubEntityType.Line)
            {
                return 2;
            }
            if (obj == CivAlignmentSubEntityType.Spiral)
            {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Return the <see cref="CivProfileEntityType"/> as a number that is unique
        /// </summary>
        public static int AsUniqueNumber(this CivProfileEntityType obj)
        {
            // Values 1 to 4 are fixed by this mapping, not by the enum order; unmatched values
            // return 0.
            if (obj == CivProfileEntityType.Circular)
            {
                return 1;
            }
            if (obj == CivProfileEntityType.Tangent)
            {
                return 2;
            }
            if (obj == CivProfileEntityType.ParabolaAsymmetric)
            {
                return 3;
            }
            if (obj == CivProfileEntityType.ParabolaSymmetric)
            {
                return 4;
            }
            return 0;
        }
    }
}
