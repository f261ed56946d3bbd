using System.Collections.Generic;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Messages;

namespace WelleVia.Remote.Receiver {
  /// <summary>
  /// Guesses from NMEA output whether a cold restart had any effect. A cold start clears the fix
  /// and the satellite orbits, so a receiver that reports, a moment after the restart, a fix or
  /// satellite positions as it did before the restart has probably not been restarted.
  /// </summary>
  public class ColdStartFailureHeuristicDetector {

    /// <summary>
    /// Modem: output read before the restart request; NoModem: output read after the restart.
    /// </summary>
    public enum Stage {
      Modem,
      NoModem
    }

    private readonly NmeaMsgParser parser = new NmeaMsgParser(NmeaMsgId.Gga, NmeaMsgId.Rmc, NmeaMsgId.Gsv) { CheckCrc = true };
    private readonly Dictionary<Stage, StageInfo> stages = new Dictionary<Stage, StageInfo>();

    public ColdStartFailureHeuristicDetector() {
      Reset();
    }

    public void Reset() {
      stages[Stage.Modem] = new StageInfo();
      stages[Stage.NoModem] = new StageInfo();
    }

    /// <summary>
    /// Lines accumulate per stage until Reset.
    /// </summary>
    public void Feed(Stage stage, IList<string> lines) {
      if (lines == null) return;
      StageInfo info = stages[stage];
      parser.ParseStrings(lines, msg => {
        var gga = msg as NmeaMsgGga;
        var rmc = msg as NmeaMsgRmc;
        var gsv = msg as NmeaMsgGsv;
        if (gga != null && gga.FixQuality.HasValue && gga.FixQuality.Value != FixQuality.Invalid) info.FixSeen = true;
        if (rmc != null && rmc.Validity) info.FixSeen = true;
        if (gsv != null) {
          foreach (SatelliteInfo sat in gsv.GetSatellitesInfo()) {
            if (sat.Elevation.HasValue && sat.Azimuth.HasValue) info.SatellitePositionsSeen = true;
          }
        }
      });
    }

    /// <summary>
    /// True when the receiver knew a fix or satellite positions before the restart and still
    /// reports them after it. A receiver that knew nothing before gives no evidence either way.
    /// </summary>
    public bool CheckColdStartFailure() {
      return stages[Stage.Modem].HasNavigationState() && stages[Stage.NoModem].HasNavigationState();
    }

    private class StageInfo {
      public bool FixSeen;
      public bool SatellitePositionsSeen;

      public bool HasNavigationState() {
        return FixSeen || SatellitePositionsSeen;
      }
    }
  }
}
