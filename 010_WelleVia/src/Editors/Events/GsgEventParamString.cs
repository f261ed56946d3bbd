/*
 * Stores one raw token from the parameter array with no validation. Parsing succeeds whenever the
 * base class finds an element at the index, and the token is written back unchanged.
 */
namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a trivial GSG event parameter that stores string values.
    /// </summary>
    public class GsgEventParamString : GsgEventParam
    {
        private string value;


        /// <summary>
        /// Gets the current value.
        /// </summary>
        public string Value { get { return (value); } }

        public GsgEventParamString()
        {
            value = string.Empty;
        }

        /// <summary>
        /// Takes whatever token is at the index, so any text is accepted.
        /// </summary>
        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            value = parameters[index];
            ++index;
            return (true);
        }

        protected override string ToStringImpl()
        {
            return (value);
        }

        protected override void ClearImpl()
        {
            value = string.Empty;
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamString()
            {

                value = value
            };
        }

        /// <summary>
        /// Stores the value as given, with no check, and marks the parameter as set.
        /// </summary>
        public void Set(string value)
        {
            this.value = value;
            isOk = true;
        }
    }
}
