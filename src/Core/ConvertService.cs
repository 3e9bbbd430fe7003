using System;
using System.Globalization;

namespace Torvoza.Core
{
    public static class ConvertService
    {
        /// <summary>
        /// "" for null or DBNull.
        /// </summary>
        public static string ConvertToString(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 0 for null, DBNull, blank or what is not a number; Excel gives numbers as double.
        /// </summary>
        public static int ConvertToInt(object value)
        {
            double number;
            if (!double.TryParse(ConvertToString(value), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                return 0;
            return (int)Math.Round(number);
        }
    }
}
