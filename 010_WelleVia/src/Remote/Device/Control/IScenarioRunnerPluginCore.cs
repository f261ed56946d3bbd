using System;

namespace WelleVia.Remote.Device.Control
{
  /// <summary>
  /// Plugin hooks for the scenario runner; the two monitor calls are made at different rates and
  /// receive the same monotonic clock.
  /// </summary>
  public interface IScenarioRunnerPluginCore
  {
    void Init();
    void MonitorScenarioState(DateTime monotonicTime, IGsgInterface gsg);
    void MonitorScenarioStateHiFreq(DateTime monotonicTime, IGsgInterface gsg);
  }
}
