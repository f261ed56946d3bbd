using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a trivial GSG event parameter that
    /// stores integral values.
    /// </summary>
    public class GsgEventParamInteger : GsgEventParam
    {
        private int defaultValue;
        private int min;
        private int max;
        private int value;

        /// <summary>
        /// Gets the default value.
        /// </summary>
        public int DefaultValue { get { return (defaultValue); } }

        /// <summary>
        /// Gets the minimum allowed value.
        /// </summary>
        public int Min { get { return (min); } }

        /// <summary>
        /// Gets the maximum allowed value.
        /// </summary>
        public int Max { get { return (max); } }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        public int Value { get { return (value); } }

        /// <summary>
        /// Creates a specific GSG event parameter instance.
        /// </summary>
        /// <param name="def">Default numerical value.</param>
        /// <param name="min">Minimum numerical value.</param>
        /// <param name="max">Maximum numerical value.</param>
        public GsgEventParamInteger(int def, int min = 0, int max = 0)
        {
            this.min = min;
            this.max = max;
            defaultValue = def;
            value = def;
        }

        /// <summary>
        /// The index advances only after both conversion and range check succeed.
        /// </summary>
        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            if (!IntConverter.TryParse(parameters[index], ref value)) return (false);
            if (!CheckRange(ref value)) return (false);

            ++index;
            return (true);
        }

        protected override string ToStringImpl()
        {
            return (IntConverter.ToString(value));
        }

        protected override void ClearImpl()
        {
            value = defaultValue;
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamInteger(defaultValue, min, max)
            {
                value = value
            };
        }

        private bool CheckRange(ref int value)
        {
            // With min and max both 0 (the defaults) any integer is accepted.
            if (min < max)
            {
                // Bounds are inclusive.
                if ((value < min) || (value > max))
                {
                    value = defaultValue;
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// An out-of-range value becomes the default, yet the parameter is still marked set.
        /// </summary>
        public void Set(int value)
        {
            CheckRange(ref value);
            isOk = true;
            this.value = value;
        }
    }
}
