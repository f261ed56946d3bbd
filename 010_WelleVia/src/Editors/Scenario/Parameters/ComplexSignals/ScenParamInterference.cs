namespace WelleVia.Editors.Scenario.Parameters.ComplexSignals
{
  /// <summary>
  /// Parameter that represents a list of interference signals.
  /// </summary>
  public class ScenParamInterference : ScenParamComplexSignals<ScenParamInterferenceSignal>
  {
    /// <summary>
    /// Allows 0 to 32 interference signals; each block starts with the "[InterferenceSignal n]"
    /// header.
    /// </summary>
    public ScenParamInterference()
      : base("InterferenceSignals", 0, 32, "InterferenceSignal")
    {
    }

    protected override ScenParamInterferenceSignal CreateNewSignal()
    {
      return new ScenParamInterferenceSignal();
    }
  };
}
