namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a trivial GSG event parameter that
    /// stores boolean values (represented as zero or one).
    /// </summary>
    public class GsgEventParamBoolean : GsgEventParam
    {
        private bool defaultValue;
        private bool value;

        /// <summary>
        /// Gets the default value.
        /// </summary>
        public bool DefaultValue { get { return (defaultValue); } }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        public bool Value { get { return (value); } }

        /// <summary>
        /// Creates a specific GSG event parameter instance.
        /// </summary>
        /// <param name="def">Default boolean value.</param>
        public GsgEventParamBoolean(bool def)
        {
            defaultValue = def;
            value = def;
        }

        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            // Only the exact tokens "0" and "1" are accepted; "true" or "01" fail.
            if (parameters[index] == "0")
            {
                value = false;
            }
            else if (parameters[index] == "1")
            {
                value = true;
            }
            else
            {
                // Resets to the default on an unrecognised token, so Value is not left at a stale
                // value.
                value = defaultValue;
                return (false);
            }

            ++index;
            return (true);
        }

        protected override string ToStringImpl()
        {
            if (value)
            {
                return ("1");
            }

            return ("0");
        }

        protected override void ClearImpl()
        {
            value = defaultValue;
        }

        protected override GsgEventParam CloneImpl()
        {
            // The object initializer copies the current value over the default set by the
            // constructor.
            return new GsgEventParamBoolean(DefaultValue)
            {
                value = value
            };
        }

        /// <summary>
        /// No validation is needed; any bool is a valid value.
        /// </summary>
        public void Set(bool value)
        {
            isOk = true;
            this.value = value;
        }
    }
}
