using TalriTiaAppUtilities.Common;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Remote.Device.Control
{
  /// <summary>
  /// Null fields mean no change; per-GNSS powers apply to each listed system.
  /// </summary>
  public struct ScenarioRunnerPowerControlRequest
  {
    public bool? AllOnNotOff;
    public double? CommonPower;
    public ImmutableDict<GnssType, PowerValue> GnssPowers;
  }
}
