using System;
using System.Globalization;

namespace Autodesk.Civil.CivilView
{
    /// <summary>
    /// Example: "1A" gives "26"; over eight hex digits throws OverflowException.
    /// </summary>
    public static class CivilStringExtensions
    {
        public static string FromHexHandle(this string value)
        {
            int intValue = Convert.ToInt32(value, 16);
            string tmpValue = intValue.ToString(CultureInfo.InvariantCulture);
            return tmpValue;
        }
    }
}
