/*
 * Fixes the key/value separator for settings parameters. Each ConfigParam wrapper passes '=' to
 * its Parameters base class, so callers supply only a name and a default, plus a range for
 * numbers. ConfigParamDouble can also take its range and default from a ValueDescription.
 */
namespace WelleVia.Utils.Settings.Groups
{
    internal class ConfigParamSeparator
    {
        public ConfigParamSeparator()
        {
        }

        public static readonly char Value = '=';
    }

    public class ConfigParamString : Parameters.ParamString 
    {
        public ConfigParamString(string name, string def) : base(name, ConfigParamSeparator.Value, def)
        {

        }
    }

    public class ConfigParamBoolean : Parameters.ParamBoolean 
    {
        public ConfigParamBoolean(string name, bool def) : base(name, ConfigParamSeparator.Value, def)
        {

        }
    }

    public class ConfigParamDouble : Parameters.ParamDouble 
    {
        public ConfigParamDouble(string name, double min, double max, double def) : base(name, ConfigParamSeparator.Value, min, max, def)
        {
            
        }

        /// <summary>
        /// Delegates to the four-argument constructor, passing valueDesc's MinValue, MaxValue and
        /// DefaultValue in that order.
        /// </summary>
        public ConfigParamDouble(string name, TalriTiaAppUtilities.Units.ValueDescription valueDesc) : this(name, valueDesc.MinValue, valueDesc.MaxValue, valueDesc.DefaultValue)
        {
            
        }
    }

    public class ConfigParamInteger : Parameters.ParamInteger 
    {
        public ConfigParamInteger(string name, int min, int max, int def) : base(name, ConfigParamSeparator.Value, min, max, def)
        {
            
        }
    }
}
