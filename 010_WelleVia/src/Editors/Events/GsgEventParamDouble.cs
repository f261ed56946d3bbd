using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a trivial GSG event parameter that
    /// stores double precision values.
    /// </summary>
    public class GsgEventParamDouble : GsgEventParam
    {
        private double defaultValue;
        private double min;
        private double max;
        private double value;
        /// <summary>
        /// The number of decimal places of the value will be rounded to.
        /// A value less than zero means the precision is infinite.
        /// </summary>
        private int precision = -1;

        public int Precision { get { return (precision); } }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        public double DefaultValue { get { return (defaultValue); } }

        /// <summary>
        /// Gets the minimum allowed value.
        /// </summary>
        public double Min { get { return (min); } }

        /// <summary>
        /// Gets the maximum allowed value.
        /// </summary>
        public double Max { get { return (max); } }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        public double Value { get { return (value); } }

        /// <summary>
        /// Creates a specific GSG event parameter instance.
        /// </summary>
        /// <param name="def">Default numerical value.</param>
        /// <param name="min">Minimum numerical value.</param>
        /// <param name="max">Maximum numerical value.</param>
        public GsgEventParamDouble(double def, double min = 0, double max = 0, int precision = -1)
        {
            this.min = min;
            this.max = max;
            defaultValue = def;
            value = def;
            this.precision = precision;
        }

        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            // A failed conversion may leave value changed; Parse then calls Clear to restore the
            // default.
            if (!DblConverter.TryParse(parameters[index], ref value))
                return (false);

            if (!CheckRange(ref value))
                return (false);

            if (precision >= 0)
                value = System.Math.Round(value, precision);


            ++index;
            return (true);
        }

        protected override string ToStringImpl()
        {
            // Formatting uses the stored precision; a negative precision writes the value
            // unrounded.
            return (DblConverter.ToString(value, precision, true));
        }

        protected override void ClearImpl()
        {
            value = defaultValue;
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamDouble(defaultValue, min, max, precision)
            {
                value = value
            };
        }

        private bool CheckRange(ref double value)
        {
            // min >= max disables range checking entirely.
            if (min < max)
            {
                // Bounds are inclusive: both min and max are accepted.
                if ((value < min) || (value > max))
                {
                    value = defaultValue;
                    return (false);
                }
            }
            return (true);
        }

        public void Set(double value)
        {
            // An out-of-range value is replaced by the default rather than rejected, and Ok is
            // still set to true.
            CheckRange(ref value);
            isOk = true;
            this.value = value;
        }
    }
}
