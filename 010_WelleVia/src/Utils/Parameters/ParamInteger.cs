/*
 * Integer parameter that writes its value as decimal text and reads it back through IntConverter,
 * with ParamNumeric's range check.
 */
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Utils.Parameters
{
  /// <summary>
  /// Parameter with integers.
  /// If you want you own default value inside range you could elimiitate minimum.
  /// </summary>
  public class ParamInteger : ParamNumeric<int>
  {
    public ParamInteger(string name, char separator, int min, int max, int def)
      : base(name, separator, min, max, def)
    {
    }
    public ParamInteger(string name, char separator, int min, int max)
      : this(name, separator, min, max, min)
    {
    }
    public ParamInteger(int min, int max, int def)
      : this(string.Empty, Space, min, max, def)
    {
    }
    public ParamInteger(int min, int max)
      : this(string.Empty, Space, min, max, min)
    {
    }
    public override string ValueToString()
    {
      return Value.ToString();
    }
    public override bool StringToValue(string strValue)
    {
      // Text that fails either check returns false and leaves Value unchanged. A number outside
      // MinValue..MaxValue still returns true, because the Value setter silently drops it.
      if (!IntConverter.IsInteger(strValue))
        return false;

      int z = 0;
      if (!IntConverter.TryParse(strValue, ref z))
        return false;

      Value = z;
      return true;
    }
  };
}
