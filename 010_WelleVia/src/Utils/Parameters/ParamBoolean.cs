/*
 * Boolean parameter stored in text as "1" or "0".
 */
namespace WelleVia.Utils.Parameters
{
    public class ParamBoolean : ParamValue<bool>
    {
        public ParamBoolean(string name, char separator, bool def)
            : base(name, separator, def)
        {
        }

        public ParamBoolean(string name, char separator)
            : this(name, separator, false)
        {
        }

        public ParamBoolean(bool def)
            : this(string.Empty, Space, def)
        {
        }

        public override string ValueToString()
        {
            if (!Value)
                return "0";
            return "1";
        }

        public override bool StringToValue(string strValue)
        {
            // After trimming, only exactly "1" gives true. Any other text, "true" included, gives
            // false, and the parse still succeeds.
            Value = strValue.Trim().Equals("1");
            return true;
        }
    }
}
