using System;
using System.Globalization;

namespace TalriTiaAppUtilities.Converters
{
    /// <summary>
    /// Converter class to convert between <see cref="String"/> and <see cref="int"/>
    /// </summary>
    public class IntConverter
    {
        /// <summary>
        /// Attempts to parse a string as an integer value; if unable,
        /// it leaves the value as is.
        /// </summary>
        /// <param name="sValue">[in] The string to parse</param>
        /// <param name="value">[in _out] Contains the result of the parsed value or is left unchanged</param>
        /// <returns><see langword="true"/> if sValue was converted; <see langword="false"/> otherwise</returns>
        public static bool TryParse(string sValue, ref int value)
        {
            try
            {
                long temp = 0;
                // Goes through the long overload so that comma and period handling is the same for
                // both widths.
                if (!TryParse(sValue, ref temp))
                {
                    return false;
                }
                value = checked((int)temp);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Attempts to parse a string as an 64-bit signed integer value; if unable,
        /// it leaves the value as is.
        /// </summary>
        /// <param name="sValue">[in] The string to parse</param>
        /// <param name="value">[in _out] Contains the result of the parsed value or is left unchanged</param>
        /// <returns><see langword="true"/> if sValue was converted; <see langword="false"/> otherwise</returns>
        public static bool TryParse(string sValue, ref long value)
        {
            try
            {
                // Everything from the first comma is cut, or from the first period if there is no
                // comma. This truncates rather than rounds: "12.9" gives 12 and "-3,7" gives -3. A
                // separator at position 0 is kept, so ",5" fails to parse.
                if (sValue.IndexOf(',') > 0)
                {
                    sValue = sValue.Substring(0, sValue.IndexOf(','));
                }
                else if (sValue.IndexOf('.') > 0)
                {
                    sValue = sValue.Substring(0, sValue.IndexOf('.'));
                }
                // long.Parse uses the current culture and allows a sign and surrounding
                // whitespace. A null sValue throws at IndexOf and ends up as false.
                value = long.Parse(sValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks whether a string is a valid integer value
        /// </summary>
        /// <param name="sValue">The string to parse</param>
        /// <returns><see langword="true"/> if the string is a valid integer; <see langword="false"/> otherwise</returns>
        public static bool IsInteger(String sValue)
        {
            // The check uses the long range, so "3000000000" counts as an integer.
            long result = 0;
            return TryParse(sValue, ref result);
        }

        /// <summary>
        /// Formats an integer value as a string
        /// </summary>
        /// <param name="value">The integer value to format</param>
        /// <returns>The string conversion of <paramref name="value"/></returns>
        public static String ToString(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
