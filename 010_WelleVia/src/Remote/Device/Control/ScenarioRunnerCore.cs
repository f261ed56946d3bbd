using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Time;
using TalriTiaNmea.Services.Messages;
using TortaNia.BaseTypes;
using TortaNia.Formats.Nmea;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Recorder;

namespace WelleVia.Remote.Device.Control
{
    /// <summary>
    /// Runs one scenario at a time on provider.Gsg through a standard state machine: Starting sets
    /// the unit up as the settings say and arms or starts the scenario, Started polls the unit's
    /// state, time and NMEA log, Stopping stops the scenario. Plugin cores are initialized on each
    /// start and monitored while the scenario runs.
    /// </summary>
    internal class ScenarioRunnerCore : ScenarioRunnerCoreBase
    {
        /// <summary>
        /// The scenario counts as almost finished this long before its duration ends.
        /// </summary>
        private static readonly TimeSpan AlmostFinishedMargin = TimeSpan.FromSeconds(5);

        private readonly IGsgEquipmentProvider provider;
        private readonly ITimeProvider timeProvider;
        private readonly IEnumerable<IScenarioRunnerPluginCore> pluginCores;
        private readonly StandardStateMachine sm;
        /// <summary>
        /// The unit's state, time and log are read at this pace; high-frequency plugin monitoring
        /// runs on every Process.
        /// </summary>
        private readonly TimeIntervalTracker pollTimer = new TimeIntervalTracker(0.5);
        private readonly ElapsedTimeTracker startingTimer = new ElapsedTimeTracker();
        private readonly DataRecordingSession nmeaRecordingSession = new DataRecordingSession();
        private readonly NmeaLinesExtractor nmeaLinesExtractor = new NmeaLinesExtractor();
        private readonly PvtAndFixNotificator pvtNotificator = new PvtAndFixNotificator();
        private readonly NmeaSatellitesMonitor satellitesMonitor = new NmeaSatellitesMonitor();
        private readonly NmeaTrackersCollection nmeaTrackers;

        private ScenarioRunnerSettings settings;
        private IGsgInterface gsg;
        private bool armingRequested;
        private bool communicationFailed;
        private bool running;
        private RunningState runningState = RunningState.Stopped;
        private ScenarioFileName scenarioFile;
        private TimeSpan? scenarioDuration;
        private ScenarioExecutionInfoUpdate executionInfo;

        public event Action<GisNmeaPoint> PositionUpdated;
        public event Action<SatellitesInViewInfo> SatellitesInViewUpdated;

        public ScenarioRunnerCore(IGsgEquipmentProvider provider, ITimeProvider timeProvider, IEnumerable<IScenarioRunnerPluginCore> pluginCores)
        {
            this.provider = provider;
            this.timeProvider = timeProvider;
            this.pluginCores = pluginCores;

            sm = new StandardStateMachine("ScenarioRunner", timeProvider);
            sm.SetAbleToRun(true);
            sm.SetAllowedToRun(true);
            sm.RequestEnabledMode(true);
            sm.Starting += OnStarting;
            sm.StartingWait += OnStartingWait;
            sm.Started += OnStarted;
            sm.RunningWait += OnRunningWait;
            sm.Stopping += OnStopping;
            sm.StoppingWait += OnStoppingWait;
            sm.RunningStateChanged += OnRunningStateChanged;
            sm.ErrorHappened += OnError;

            var parser = new NmeaMsgParser(NmeaMsgParser.NoMessages) { CheckCrc = true, SkipIncomplete = false };
            nmeaTrackers = new NmeaTrackersCollection(parser);
            nmeaTrackers.Add(pvtNotificator, satellitesMonitor);
            pvtNotificator.PositionNotification += point => PositionUpdated?.Invoke(point);
            satellitesMonitor.SatelliteInfoReceived += info => SatellitesInViewUpdated?.Invoke(info);
        }

        #region Requests

        /// <summary>
        /// New settings are taken while the runner is stopped or stopping; a run already starting
        /// or running keeps its own. A request for the state the runner is already in only repeats
        /// the status, so a waiting caller hears it; after a communication error only that is done.
        /// </summary>
        public override void RequestScenarioRunningMode(ScenarioRunnerSettings? activeSettings)
        {
            bool active = sm.IsActive();
            bool idle = runningState == RunningState.Stopped || runningState == RunningState.Stopping;
            if (activeSettings.HasValue && !communicationFailed && idle)
            {
                settings = activeSettings.Value;
            }
            sm.RequestRunningModeChange(activeSettings.HasValue);

            if (activeSettings.HasValue == active || communicationFailed)
            {
                NotifyRunningStatus(running, scenarioFile);
            }
        }

        /// <summary>
        /// Applied at once; null fields of the request change nothing.
        /// </summary>
        public override void SetPower(ScenarioRunnerPowerControlRequest powerRequest)
        {
            IGsgInterface unit = provider.Gsg;
            if (unit == null || communicationFailed)
                return;

            try
            {
                if (powerRequest.AllOnNotOff.HasValue)
                    unit.SetPower(powerRequest.AllOnNotOff.Value);
                if (powerRequest.CommonPower.HasValue)
                    unit.SetPower(powerRequest.CommonPower.Value);
                if (powerRequest.GnssPowers != null)
                {
                    foreach (var gnssPower in powerRequest.GnssPowers)
                        unit.SetPower(gnssPower.Key, gnssPower.Value);
                }
            }
            catch (Exception e)
            {
                OnError(e);
            }
        }

        public override void SetDataRecording(ScenarioDataRecordingSettings recordingParams)
        {
            nmeaRecordingSession.SetupDataRecording(recordingParams?.NmeaFilePath);
        }

        #endregion

        #region State machine

        private void OnStarting()
        {
            DateTime now = timeProvider.Time;
            gsg = provider.Gsg;
            if (gsg == null)
                throw new ScenarioRunnerException("Scenario can't be run: the GSG unit is not connected");

            foreach (var plugin in pluginCores)
                plugin.Init();

            startingTimer.Init(now);
            pollTimer.Init(null);
            armingRequested = false;
            scenarioFile = new ScenarioFileName(settings.ScenarioName, ScenarioFileName.ScenType.Unknown);

            if (AvoidScenarioControl)
                return;

            gsg.SetScenario(settings.ScenarioName);
            if (settings.ScenarioDuration.HasValue)
                gsg.SetScenarioDuration(new ScenarioDuration(ScenarioDuration.DurationType.Once, settings.ScenarioDuration.Value));
            var startPosition = settings.ScenarioStartPosition;
            if (startPosition.HasValue)
                gsg.SetPosition(startPosition.Value);
            if (settings.InitialPower.HasValue)
                gsg.SetRefPower(settings.InitialPower.Value);
            if (settings.DontGenerateNoise.HasValue)
                gsg.SetNoiseGenerationEnabled(!settings.DontGenerateNoise.Value);
            if (settings.EnableObservationsRecording)
                gsg.TurnObservations(0, settings.ObservationsDuration, settings.ObservationsInterval);
            gsg.TurnRinexNavigationData(settings.EnableNavDataRecording);

            // Without DirectStartNoArming the scenario is armed first and started once armed.
            armingRequested = !settings.DirectStartNoArming;
            gsg.RequestScenarioState(armingRequested ? GsgUnit.State.ScenarioArmed : GsgUnit.State.ScenarioStarted,
                settings.ForceNtpSync, false);
        }

        private void OnStartingWait()
        {
            DateTime now = timeProvider.Time;
            if (!pollTimer.CheckInterval(now))
                return;

            GsgUnit.State state = gsg.GetScenarioState();
            if (state == GsgUnit.State.ScenarioStarted)
            {
                sm.SetActualRunningState(RunningState.Started);
                return;
            }

            if (armingRequested && state == GsgUnit.State.ScenarioArmed)
            {
                armingRequested = false;
                gsg.RequestScenarioState(GsgUnit.State.ScenarioStarted, settings.ForceNtpSync, false);
            }

            // An NTP-synchronized start waits on the unit till the time it was given.
            if (settings.ForceNtpSync && !AvoidScenarioControl)
                NotifyNtpStartWait();

            if (settings.ScenarioStartTimeout.HasValue && startingTimer.GetElapsed(now) > settings.ScenarioStartTimeout.Value)
            {
                throw new ScenarioRunnerException(string.Format("Scenario {0} has not started in {1} s",
                    settings.ScenarioName, settings.ScenarioStartTimeout.Value.TotalSeconds));
            }
        }

        private void NotifyNtpStartWait()
        {
            int leapSeconds;
            DateTime? ntpDateTimeUtc = gsg.GetNtpDateTime(out leapSeconds);
            DateTime? waitTillGps = gsg.GetScenarioWaitTillDateTime();
            if (!ntpDateTimeUtc.HasValue || !waitTillGps.HasValue)
                return;

            DateTime? scenarioStartGps;
            TimeSpan elapsed;
            gsg.GetScenarioDateTime(out scenarioStartGps, out elapsed, GsgTimeScale.Gps);
            NotifyStartWaitInfo(new ScenarioStartWaitInfo(ntpDateTimeUtc.Value, leapSeconds, waitTillGps.Value, scenarioStartGps));
        }

        private void OnStarted()
        {
            scenarioFile = gsg.GetScenarioFileName();

            scenarioDuration = settings.ScenarioDuration;
            if (!scenarioDuration.HasValue)
            {
                ScenarioDuration? unitDuration = gsg.GetScenarioDuration();
                if (unitDuration.HasValue && unitDuration.Value.Type == ScenarioDuration.DurationType.Once)
                    scenarioDuration = unitDuration.Value.Time;
            }

            nmeaTrackers.Reset();
            executionInfo = new ScenarioExecutionInfoUpdate();
            pollTimer.Init(null);
            running = true;
            NotifyRunningStatus(true, scenarioFile);
        }

        private void OnRunningWait()
        {
            DateTime now = timeProvider.Time;
            foreach (var plugin in pluginCores)
                plugin.MonitorScenarioStateHiFreq(now, gsg);

            if (!pollTimer.CheckInterval(now))
                return;

            GsgUnit.State state = gsg.GetScenarioState();
            if (state != GsgUnit.State.ScenarioStarted && state != GsgUnit.State.TrajectoryOnHold)
            {
                if (!settings.AllowScenarioSelfStop && !AvoidScenarioControl)
                    throw new ScenarioRunnerException(string.Format("Scenario {0} has stopped unexpectedly", settings.ScenarioName));

                // The scenario ended by itself: the runner stops too.
                sm.RequestRunningModeChange(false);
                return;
            }

            UpdateExecutionInfo(now);
            ReadNmeaLog();

            foreach (var plugin in pluginCores)
                plugin.MonitorScenarioState(now, gsg);
        }

        /// <summary>
        /// Reads the scenario's GPS and UTC time, each stamped at the middle of its query, and
        /// tells from the elapsed time moved on to now whether the scenario has almost run out.
        /// </summary>
        private void UpdateExecutionInfo(DateTime now)
        {
            TimeSpan elapsedGps = TimeSpan.Zero;
            var timeGps = RemoteTimeStamp<DateTime?>.CreateForQuery(() =>
            {
                DateTime? dateTime;
                gsg.GetScenarioDateTime(out dateTime, out elapsedGps, GsgTimeScale.Gps);
                return dateTime;
            }, () => timeProvider.Time);

            TimeSpan elapsedUtc = TimeSpan.Zero;
            var timeUtc = RemoteTimeStamp<DateTime?>.CreateForQuery(() =>
            {
                DateTime? dateTime;
                gsg.GetScenarioDateTime(out dateTime, out elapsedUtc, GsgTimeScale.Utc);
                return dateTime;
            }, () => timeProvider.Time);

            var info = executionInfo;
            info.SignalGenerationIsActiveChanged = !info.SignalGenerationIsActive;
            info.SignalGenerationIsActive = true;
            if (timeGps.RemoteDateTime.HasValue)
                info.TimeGps.Set(elapsedGps, timeGps.RemoteDateTime.Value, timeGps.MonotonicTimeStamp);
            if (timeUtc.RemoteDateTime.HasValue)
            {
                var stamp = new ScenarioExecutionInfoUpdate.TimeStamp();
                stamp.Set(elapsedUtc, timeUtc.RemoteDateTime.Value, timeUtc.MonotonicTimeStamp);
                info.TimeUtc = stamp;
            }

            var elapsed = new RemoteTimeStamp<TimeSpan>(elapsedGps, timeGps.MonotonicTimeStamp);
            info.AtAlmostFinishedTimePoint = scenarioDuration.HasValue &&
                elapsed.GetExtrapolatedRemoteTime(now) >= scenarioDuration.Value - AlmostFinishedMargin;

            executionInfo = info;
            NotifyExecutionInfo(info);
        }

        /// <summary>
        /// The log's sentences are recorded one a line, as the receiver's are, and give the unit's
        /// position and satellites.
        /// </summary>
        private void ReadNmeaLog()
        {
            string log = gsg.GetNmeaLog();
            if (string.IsNullOrEmpty(log))
                return;

            var lines = new List<string>();
            if (nmeaLinesExtractor.Feed(log, lines))
            {
                nmeaRecordingSession.Write(NmeaLinesExtractor.JoinNmeaStrings(lines));
                nmeaTrackers.FeedNmeaSentences(lines);
            }
        }

        private void OnStopping()
        {
            pollTimer.Init(null);
            if (!AvoidScenarioControl && gsg != null && !communicationFailed)
                gsg.RequestScenarioState(GsgUnit.State.ScenarioStopped, false, false);
        }

        private void OnStoppingWait()
        {
            if (AvoidScenarioControl || gsg == null || communicationFailed)
            {
                sm.SetActualRunningState(RunningState.Stopped);
                return;
            }

            if (pollTimer.CheckInterval(timeProvider.Time) && gsg.GetScenarioState() != GsgUnit.State.ScenarioStarted)
                sm.SetActualRunningState(RunningState.Stopped);
        }

        /// <summary>
        /// Reaching Stopped is always reported, also after a start that failed, so a caller
        /// waiting for the stop hears it.
        /// </summary>
        private void OnRunningStateChanged(RunningState state)
        {
            runningState = state;
            NotifyRunningState(state);
            if (state != RunningState.Stopped)
                return;

            if (executionInfo.SignalGenerationIsActive)
            {
                var info = executionInfo;
                info.SignalGenerationIsActive = false;
                info.SignalGenerationIsActiveChanged = true;
                info.AtAlmostFinishedTimePoint = false;
                executionInfo = info;
                NotifyExecutionInfo(info);
            }
            running = false;
            gsg = null;
            NotifyRunningStatus(false, scenarioFile);
        }

        /// <summary>
        /// After a unit error the runner rejects further runs till the worker starts again.
        /// </summary>
        private void OnError(Exception error)
        {
            if (error is GsgUnitException)
            {
                communicationFailed = true;
                sm.SetAbleToRun(false);
            }
            NotifyError(error);
        }

        #endregion

        #region IProcessable

        public override TimeSpan ProcessPeriod
        {
            get { return TimeSpan.FromSeconds(0.1); }
        }

        public override void Process()
        {
            sm.Process();
        }

        /// <summary>
        /// A new session of the worker clears a communication error of the previous one.
        /// </summary>
        public override void InitProcessible()
        {
            communicationFailed = false;
            sm.SetAbleToRun(true);
        }

        public override void CleanupProcessible()
        {
            nmeaRecordingSession.Dispose();
        }

        #endregion
    }
}
