using WelleVia.Utils.Parameters;

namespace WelleVia.Editors.Scenario.Parameters
{
  /// Scenario-specific parameters' descriptions here.

  /// <summary>
  /// Parameters that have own unique separators, that aren't used outside parameters definition constructors.
  /// </summary>
  public class ScenParamInteger : ParamInteger
  {
    /// <summary>
    /// All scenario parameters share one separator from ScenParamSeparator, so names and values
    /// split the same way across the scenario text.
    /// </summary>
    public ScenParamInteger(string name, int min, int max, int def)
      : base(name, ScenParamSeparator.Value, min, max, def)
    {
    }
    public ScenParamInteger(string name, int min, int max)
      : base(name, ScenParamSeparator.Value, min, max, min)
    {
    }
    public ScenParamInteger(int min, int max, int def)
      : base(string.Empty, ScenParamSeparator.Value, min, max, def)
    {
    }
    public ScenParamInteger(int min, int max)
      : base(string.Empty, ScenParamSeparator.Value, min, max, min)
    {
    }
  };
}
