using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.Units;

namespace GsgUi.Utils
{
    /// <summary>
    /// Text of values with their units, as the editors' lists show them.
    /// </summary>
    public static class ValueWithUnitsUtils
    {
        /// <summary>
        /// The value with the precision of its description and the translated units, e.g.
        /// "12.5 m/s"; a value without units has no suffix.
        /// </summary>
        public static string ToString(ValueWithUnits value)
        {
            var units = value.GetTranslatedUnitsOfMeasure();
            return string.IsNullOrEmpty(units) ? value.ToStr() : value.ToStr() + " " + units;
        }

        /// <summary>
        /// The values one after another, separated by commas.
        /// </summary>
        public static string ArgValueListToString(IEnumerable<ValueWithUnits> values)
        {
            return string.Join(", ", values.Select(ToString));
        }
    }
}
