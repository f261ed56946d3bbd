/*
 * Defines the satellite log fields as a single shared AdvancedLogFieldsDescription. The static
 * constructor creates Instance and registers twelve fields in the listed order, each with a column
 * identifier and a label. A static constructor runs before the first access to any static member,
 * so Instance has had all twelve Register calls made on it whenever it is read.
 */
using WelleVia.Utils.Settings;
using WelleVia.Translation;

namespace WelleVia.Remote.Recorder
{
  class SatellitesLogFieldDescription : AdvancedLogFieldsDescription<SatelliteLogFieldType>
  {
    public static SatellitesLogFieldDescription Instance;

    static SatellitesLogFieldDescription()
    {
      Instance = new SatellitesLogFieldDescription();

      Instance.Register(SatelliteLogFieldType.ScenarioTime, "time", WelleViaTranslation.AdvLogScenarioTimeLabel());
      Instance.Register(SatelliteLogFieldType.UtcTime, "utc_time", WelleViaTranslation.AdvLogUtcTime());
      Instance.Register(SatelliteLogFieldType.GpsSow, "gps_sow", WelleViaTranslation.AdvLogGpsSowTime());
      Instance.Register(SatelliteLogFieldType.SatelliteId, "sat_id", WelleViaTranslation.AdvLogSatelliteIdLabel());
      Instance.Register(SatelliteLogFieldType.PseudoRangeL1, "pr_l1", WelleViaTranslation.AdvLogSatellitePseudoRangeL1());
      // This label is a literal string; the other rows take theirs from WelleViaTranslation.
      Instance.Register(SatelliteLogFieldType.PhaseRangeL1, "phr_l1", "Phase range L1");
      Instance.Register(SatelliteLogFieldType.PseudoRangeRateL1, "prr_l1", WelleViaTranslation.AdvLogSatellitePseudoRangeRateL1());
      Instance.Register(SatelliteLogFieldType.DopplerShiftHzL1, "doppler_shift_l1", WelleViaTranslation.AdvLogSatelliteDopplerShiftL1());
      Instance.Register(SatelliteLogFieldType.DopplerShiftRateHzL1, "doppler_shift_rate_l1", WelleViaTranslation.AdvLogSatelliteDopplerShiftRateL1());
      // The ids pos_x, pos_y and pos_z are also used in the RSG field table.
      Instance.Register(SatelliteLogFieldType.SatelliteEcefPosX, "pos_x", WelleViaTranslation.AdvLogSatelliteEcefPosX());
      Instance.Register(SatelliteLogFieldType.SatelliteEcefPosY, "pos_y", WelleViaTranslation.AdvLogSatelliteEcefPosY());
      Instance.Register(SatelliteLogFieldType.SatelliteEcefPosZ, "pos_z", WelleViaTranslation.AdvLogSatelliteEcefPosZ());
    }
  }
}
