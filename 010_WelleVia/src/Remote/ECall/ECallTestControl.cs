using System;
using WelleVia.Editors.Trajectory.GoogleMaps;

namespace WelleVia.Remote.ECall
{
  /// <summary>
  /// Actions a test step may invoke on the rig.
  /// </summary>
  internal interface ECallTestControl
  {
    void ReceiverReset();
    /// <summary>
    /// A null duration keeps the scenario's own duration.
    /// </summary>
    void StartScenario(string name, TimeSpan? scenarioDurationOverriden);
    void StopScenario();


    void SetPowerOn(bool on);
    void SetPower(double valueDbm);

    DateTime GetMonotonicTime();

    void SetNmeaDataRecording(ECallDataRecordingParams recordingParams);
    void SetSatSystemMonitoringEnabled(bool enabled);

    void InitPositionErrorView(PositionErrorViewSetup viewSetup);
    void UpdatePositionErrorView(ECallPositionDiffModel.UpdateInfo info);
    void CompletePositionErrorView(PositionErrorViewComplete info);
  }
}
