/*
 * Converts doubles to and from text so that a dot is the decimal separator regardless of the
 * current culture.
 */
using System;
using System.Globalization;

namespace TortaNia.BaseTypes
{
    internal class GisDouble
    {
        public static double Parse(string value)
        {
            // Commas become dots before the invariant-culture parse, so "3,5" and "3.5" both give
            // 3.5.
            value = value.Replace(',', '.');
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public static string ToString(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public static string Format(string format, double value)
        {
            // Formats with the current culture, then turns every comma into a dot.
            return string.Format(format, value).Replace(',', '.');
        }
    }
}
