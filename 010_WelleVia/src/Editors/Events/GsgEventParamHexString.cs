/*
 * Holds one token made only of the digits 0-9 and the letters a-f or A-F, and falls back to "0"
 * whenever the input is null, empty or contains any other character. Parsing, setting and
 * formatting all check through IsHexString, so the stored text is either a checked hex string or
 * "0". The letter case of the input is kept as given.
 */
namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a trivial GSG event parameter that stores hexadecimal strings.
    /// </summary>
    public class GsgEventParamHexString : GsgEventParam
    {
        public const string DefaultValue = "0";

        private string value;


        /// <summary>
        /// Gets the current value or the default value if none is stored.
        /// </summary>
        public string Value
        {
            get
            {
                if (!string.IsNullOrEmpty(value))
                    return (value);
                return (DefaultValue);
            }
        }

        public GsgEventParamHexString()
        {
            value = "0";
        }

        /// <summary>
        /// Accepts only the ASCII ranges, so digit characters from other scripts count as invalid.
        /// </summary>
        private static bool IsHexDigit(char ch)
        {
            if ((ch >= '0') && (ch <= '9'))
                return (true);

            if ((ch >= 'a') && (ch <= 'f'))
                return (true);

            if ((ch >= 'A') && (ch <= 'F'))
                return (true);

            return (false);
        }

        /// <summary>
        /// On a bad token the index is not advanced and the value drops back to "0", so the base
        /// Parse reports failure and clears the parameter.
        /// </summary>
        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            if (IsHexString(parameters[index]))
            {
                value = parameters[index];
                ++index;
                return (true);
            }

            value = "0";
            return (false);
        }

        protected override string ToStringImpl()
        {
            // Guards output as well, so a value that is not hex is written as "0".
            if (!IsHexString(value))
                return ("0");

            return value;
        }

        protected override void ClearImpl()
        {
            value = "0";
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamHexString()
            {
                value = value
            };
        }

        private static bool IsHexString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return (false);

            foreach (var ch in value)
            {
                if (!IsHexDigit(ch))
                    return (false);
            }

            return (true);
        }

        /// <summary>
        /// Unlike Parse, Set never fails: an input such as "xyz" or null still marks the parameter
        /// as set, but stores "0".
        /// </summary>
        public void Set(string value)
        {
            isOk = true;
            if (IsHexString(value))
            {
                this.value = value;
                return;
            }

            this.value = DefaultValue;
        }
    }
}
