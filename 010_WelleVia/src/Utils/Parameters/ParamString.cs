/*
 * String parameter that stores text as given and writes it back unchanged.
 */
namespace WelleVia.Utils.Parameters
{
    public class ParamString : ParamValue<string>
    {
        public ParamString(string name, char separator, string def)
            : base(name, separator, def)
        {
        }

        public ParamString(string def)
            : this(string.Empty, Space, def)
        {
        }

        public override string ValueToString()
        {
            return Value;
        }

        public override bool StringToValue(string strValue)
        {
            // No trimming is done, and parsing always succeeds.
            Value = strValue;
            return true;
        }
    }
}
