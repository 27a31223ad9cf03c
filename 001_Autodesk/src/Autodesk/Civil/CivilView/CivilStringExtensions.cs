using System;
using System.Globalization;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// Example: "1A" gives "26"; handles are 64-bit, so over sixteen hex digits throws OverflowException.
    /// </summary>
    public static class CivilStringExtensions
    {
        public static string FromHexHandle(this string value)
        {
            return Convert.ToInt64(value, 16).ToString(CultureInfo.InvariantCulture);
        }
    }
}
