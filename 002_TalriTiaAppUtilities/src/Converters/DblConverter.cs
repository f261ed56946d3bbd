using System;
using System.Globalization;

namespace TalriTiaAppUtilities.Converters
{
    /// <summary>
    /// Converter class to convert between <see cref="String"/> and <see cref="Double"/>
    /// </summary>
    public class DblConverter
    {
        /// <summary>
        /// Converts <see cref="Double"/> to <see cref="String"/>
        /// </summary>
        /// <param name="value">Double value</param>
        /// <returns>A string containing <paramref name="value"/></returns>
        public static String ToString(Double value)
        {
            // The invariant format always uses '.' as the decimal separator.
            return value.ToString(CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Converts <see cref="Double"/> to <see cref="String"/> with desired number of decimals
        /// </summary>
        /// <param name="value">Double value</param>
        /// <param name="numDigits">Number of digits to display; negative number means all</param>
        /// <returns>A string with desired number of decimals</returns>
        public static string ToString(double value, int numDigits, bool forcePrecision = false)
        {
            // A negative digit count means general formatting with no fixed number of decimals.
            if (numDigits < 0) // special value
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}", value);
            }

            if (numDigits == 0)
            {
                // Math.Round rounds halves to even here, so 2.5 gives "2" and 3.5 gives "4".
                return string.Format(CultureInfo.InvariantCulture, "{0:0}", Math.Round(value) + 0.0);
            }

            var prefixChar = forcePrecision ? '0' : '#';
            // "{0:0." is five characters long, so padding adds numDigits placeholders. With 3
            // digits, 1.5 becomes "1.5" via "{0:0.###}" and "1.500" via "{0:0.000}" when precision
            // is forced.
            var prefix = "{0:0.".PadRight(5 + numDigits, prefixChar);
            var format = $"{prefix}" + "}";
            return string.Format(CultureInfo.InvariantCulture, format, value);
        }

        public static string ToStringIndicatingTooSmall(double value, int numDigits)
        {
            // A negative count is made positive, so -2 behaves like 2 instead of using the
            // all-digits path.
            if (numDigits < 0)
            {
                numDigits = Math.Abs(numDigits); // We calculate Pow() below, we need a positive number there
            }

            var minValue = Math.Pow(10.0, -numDigits);

            // Zero is exempt and prints normally. Otherwise, with 3 digits, 0.0004 gives "<0.001".
            if ((value != 0.0) && Math.Abs(value) < minValue)
            {
                return $"<{minValue}";
            }

            return ToString(value, numDigits, false);
        }

        /// <summary>
        /// Formats value using format
        /// </summary>
        /// <param name="format">Format</param>
        /// <param name="value">Value</param>
        /// <returns>Formatted string</returns>
        public static String Format(string format, Double value)
        {
            return string.Format(CultureInfo.InvariantCulture, format, value);
        }

        /// <summary>
        /// Attempts to parse a string as a double precision floating point value; if unable,
        /// it leaves the value as is.
        /// </summary>
        /// <param name="sValue">[in] The string to parse</param>
        /// <param name="value">[in _out] Contains the result of the parsed value or is left unchanged</param>
        /// <returns><see langword="true"/> if sValue was converted; <see langword="false"/> otherwise</returns>
        public static bool TryParse(string sValue, ref double value)
        {
            // Any failure, including null, malformed text, NaN or infinity, returns false and
            // leaves value unchanged.
            try
            {
                value = ParseThrowable(sValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parses a string as a double precision floating point value and returns result. If unable,
        /// it returns a default value.
        /// </summary>
        /// <param name="sValue">The string to parse</param>
        /// <param name="defValue">Value to use if unable to parse sValue</param>
        /// <returns>The resulting value or defValue if unable to parse sValue</returns>
        public static double Parse(string sValue, double defValue = 0.0)
        {
            double result = defValue;
            TryParse(sValue, ref result);
            return result;
        }

        /// <summary>
        /// Attempts to parse a string as a double precision floating point value;
        /// throws errors for all cases, including conversion, overflow and not-a-number
        /// </summary>
        /// <param name="str">[in] The string to parse</param>
        /// <returns>The resulting value</returns>
        public static double ParseThrowable(string str)
        {
            // Double.Parse accepts the invariant symbols "Infinity" and "NaN". The checks below
            // turn these into failures.
            double result = Double.Parse(ToInvariantCulture(str), CultureInfo.InvariantCulture);

            if (Double.IsInfinity(result))
            {
                throw new FormatException("Infinity value parsed from string");
            }
            if (Double.IsNaN(result))
            {
                throw new FormatException("NaN value parsed from string");
            }
            return result;
        }

        /// <summary>
        /// Checks whether a string is a valid double precision floating point value
        /// </summary>
        /// <param name="sValue">The string to parse</param>
        /// <returns><see langword="true"/> if the string is a valid double; <see langword="false"/> otherwise</returns>
        public static bool IsDouble(string sValue)
        {
            double result = 0.0;
            return TryParse(sValue, ref result);
        }

        /// <summary>
        /// Converts the specified string value to invariant culture format
        /// </summary>
        /// <param name="sValue">The input string</param>
        /// <returns>The converted string</returns>
        public static String ToInvariantCulture(string sValue)
        {
            if (!String.IsNullOrEmpty(sValue))
            {
                // A comma is always read as the decimal separator, so "1,5" gives 1.5. Text with
                // both marks, such as "1,234.5", becomes "1.234.5" and fails.
                string replaceCommaWithPeriod = sValue.Replace(',', '.');
                // A D exponent is accepted as E, so "1.5D3" parses as 1500.
                string replaceDWithE = replaceCommaWithPeriod.Replace('D', 'E').Replace('d', 'e');
                return replaceDWithE;
            }
            return sValue;
        }
    }
}
