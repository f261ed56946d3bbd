using System;
using System.Collections.Generic;
using TortaNia.BaseTypes;
using TalriTiaNmea.BaseTypes;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Device.Control
{
  /// <summary>
  /// Time scale for reported dates; GPS and UTC differ by leap seconds.
  /// </summary>
  public enum GsgTimeScale
  {
    Gps,
    Utc
  }

  /// <summary>
  /// Remote control of the signal generator: connection, scenario state, time, power, motion and
  /// logs.
  /// </summary>
  public interface IGsgInterface
  {
    /// <summary>
    /// Timeout is passed as an int; its unit is set by the implementation.
    /// </summary>
    void Connect(int timeout);
    void Disconnect();

    /// <summary>
    /// With wait set, the call returns only after the requested state is reached.
    /// </summary>
    void RequestScenarioState(GsgUnit.State state, bool forceNtpSync, bool wait);
    GsgUnit.State GetScenarioState();
    GsgUnit.ExtendedExecutionState GetScenarioExtendedState();

    /// <summary>
    /// Overload with content sends the scenario text; the other refers to a file name only.
    /// </summary>
    void SetScenario(string scenarioFileName, string scenarioContent);
    void SetScenario(string scenarioFileName);

    ScenarioFileName GetScenarioFileName();

    /// <summary>
    /// Null when the duration is not available.
    /// </summary>
    ScenarioDuration? GetScenarioDuration();
    void SetScenarioDuration(ScenarioDuration scenDuration);

    /// <summary>
    /// Date may be null; elapsed time is always returned.
    /// </summary>
    void GetScenarioDateTime(out DateTime? dateTime, out TimeSpan elapsedTime, GsgTimeScale timeScale = GsgTimeScale.Gps);
    void SetScenarioDateTime(bool ntp, DateTime? dateTime);
    DateTime? GetScenarioWaitTillDateTime();
    void SetScenarioWaitTillDateTime(DateTime dateTimeGps);
    /// <summary>
    /// Also returns the leap-second count the device reports.
    /// </summary>
    DateTime? GetNtpDateTime(out int leapSeconds);

    double GetPower();
    /// <summary>
    /// The per-satellite overload returns a PowerValue instead of a plain number.
    /// </summary>
    PowerValue GetPower(SatelliteId satId);

    void SetRefPower(double power);
    void SetPower(double power);
    void SetPower(GnssType gnss, PowerValue power);
    /// <summary>
    /// Switches output on or off without changing the power level.
    /// </summary>
    void SetPower(bool on);
    IEnumerable<SatelliteId> GetSatellitesInView();

    void SetHeading(double headingDegrees);
    void SetHeadingRate(double headingRate);

    void SetEnuSpeed(OrthoPoint enuSpeed);
    void SetPosition(GisGeoPointConst pos);

    TimeSpan GetScenarioTime();

    RsgDataBundle GetRsgData();
    string GetNmeaLog();

    void SetSpeedOverGround(double sog);
    void SetVerticalSpeed(double verticalSpeed);

    void SetNoiseGenerationEnabled(bool enabled);
    void SetCnrDensity(double value);

    /// <summary>
    /// Arguments are integers; their units are set by the device protocol.
    /// </summary>
    void TurnObservations(int start, int duration, int interval);
    void TurnRinexNavigationData(bool turn);


    void SetClockModel(ClockModelParams clockModelParams);
    /// <summary>
    /// Returns the model together with the time it was queried and the full bias as a distance.
    /// </summary>
    void GetClockModel(out ClockModelParams clockModelInfo, out TimeSpan queryTime, out double fullBiasDistance);
  }
}
