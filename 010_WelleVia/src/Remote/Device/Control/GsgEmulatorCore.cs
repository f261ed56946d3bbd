/*
 * Emulates a GSG unit by driving an RsgEngine trajectory from a state machine instead of talking
 * to hardware. Start and stop requests go to a StandardStateMachine whose callbacks add a
 * five-second start delay, then advance the engine on each Process while running. Most trajectory
 * setters and queries work only while the machine reports running and otherwise throw one shared
 * control error; SetPosition has no such check. Power and clock-model values are only stored and
 * echoed back. Process must be called repeatedly, with the 0.1 s ProcessPeriod, for time and
 * position to advance.
 */
using TalriTiaAppUtilities.Converters;
using TalriTiaAppUtilities.Time;
using TalriTiaAppUtilities.Units;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Messages;
using GeoSimDotNet;
using WelleVia.Editors.Trajectory.Rsg;
using WelleVia.Remote.Device.Core;
using System;
using System.Collections.Generic;

namespace WelleVia.Remote.Device.Control
{
    class GsgEmulatorCore : IGsgInterface, TalriTiaAppUtilities.StateMachine.IProcessable
    {
        /// <summary>
        /// Holds the emulated position, velocity, heading and time; setters write to it and
        /// OnRunning advances it.
        /// </summary>
        private readonly RsgEngine rsgEngine = new RsgEngine();

        #region State

        /// <summary>
        /// Every running check in this class reads this machine; its callbacks are registered in
        /// the constructor.
        /// </summary>
        private TalriTiaAppUtilities.StateMachine.StandardStateMachine scenarioStateMachine;
        /// <summary>
        /// Compared only within RequestScenarioState; GetScenarioState reports the machine's
        /// running flag instead.
        /// </summary>
        private GsgUnit.State requestedScenarioState;

        private string scenarioFileName;

        #endregion

        #region Attenuation parameters

        /// <summary>
        /// GetPower returns this value, and both SetPower(double) and SetRefPower overwrite it.
        /// </summary>
        double currentPower = -160.0;

        #endregion

        #region Clock model parameters
        /// <summary>
        /// Replaced by SetClockModel and reset to defaults every time the scenario reaches Started.
        /// </summary>
        ClockModelParams requestedClockModelParams = new ClockModelParams();
        #endregion

        #region Time tracking

        /// <summary>
        /// Base for turning elapsed scenario time into a date; SetScenario replaces it for file
        /// names that contain the markers it checks.
        /// </summary>
        private DateTime scenarioStartDateTime = new DateTime(2017, 8, 14, 19, 7, 00);
        /// <summary>
        /// Measures the start delay from the moment OnStarting runs.
        /// </summary>
        private ElapsedTimeTracker scenarioStartingTimer = new ElapsedTimeTracker(null);
        /// <summary>
        /// Measures scenario time from OnScenarioStarted; its elapsed value is what the engine is
        /// updated with.
        /// </summary>
        private ElapsedTimeTracker scenarioRunningTimer = new ElapsedTimeTracker(null);

        #endregion

        #region Errors
        /// <summary>
        /// One instance serves every not-running check, so each throw reuses the same exception
        /// object.
        /// </summary>
        GsgUnitException notRunningException =
            GsgUnitControlError.CreateControlError("GSG_EMULATOR scenario not running exception", null, null);
        #endregion

        /// <summary>
        /// Only stored and returned; no code in this class reads it to end a scenario.
        /// </summary>
        private ScenarioDuration duration;

        public GsgEmulatorCore(ITimeProvider timeProvider)
        {
            duration = new ScenarioDuration(ScenarioDuration.DurationType.Forever, TimeSpan.Zero);

            scenarioStateMachine = new TalriTiaAppUtilities.StateMachine.StandardStateMachine(
                "GsgEmulatorScenario", timeProvider);

            // The machine is made able, allowed and enabled here, so later calls only change the
            // running mode.
            scenarioStateMachine.SetAbleToRun(true);
            scenarioStateMachine.SetAllowedToRun(true);
            scenarioStateMachine.RequestEnabledMode(true);
            // Starting arms the delay timer, StartingWait completes the start after 5 s, Started
            // resets scenario time and the clock model, RunningWait advances the engine, and
            // StoppingWait completes the stop.
            scenarioStateMachine.Starting += OnStarting;
            scenarioStateMachine.StartingWait += OnScenarioStarting;
            scenarioStateMachine.Started += OnScenarioStarted;
            scenarioStateMachine.RunningWait += OnRunning;
            scenarioStateMachine.Stopping += OnStopping;
            scenarioStateMachine.StoppingWait += OnStoppingWait;
        }

        public void Connect(int timeout)
        {
            // do nothing since emulator core is always connected
        }

        public void Disconnect()
        {
            // do nothing since emulator core is always connected
        }

        /// <summary>
        /// ScenarioStarted and ScenarioArmed both just request running. With wait set, the loop
        /// runs Process on the calling thread until the machine is running. It therefore returns
        /// only once the time provider has moved past the 5 s start delay.
        /// </summary>
        public void RequestScenarioState(GsgUnit.State state, bool forceNtpStart, bool wait)
        {
            requestedScenarioState = state;
            if (requestedScenarioState == GsgUnit.State.ScenarioStarted ||
                requestedScenarioState == GsgUnit.State.ScenarioArmed)
            {
                scenarioStateMachine.RequestRunningModeChange(true);
                if (wait)
                {
                    while (!scenarioStateMachine.IsRunning())
                    {
                        scenarioStateMachine.Process();
                    }
                }
            }
            else if (requestedScenarioState == GsgUnit.State.ScenarioStopped)
            {
                scenarioStateMachine.RequestRunningModeChange(false);
                if (wait)
                {
                    // Waiting is on IsActive rather than IsRunning, so the loop also covers the
                    // stopping phase.
                    while (scenarioStateMachine.IsActive())
                    {
                        scenarioStateMachine.Process();
                    }
                }
            }
        }

        /// <summary>
        /// Starting and stopping phases are reported as stopped, because only IsRunning is checked.
        /// </summary>
        public GsgUnit.State GetScenarioState()
        {
            if (scenarioStateMachine.IsRunning())
            {
                return GsgUnit.State.ScenarioStarted;
            }
            else
            {
                return GsgUnit.State.ScenarioStopped;
            }
        }

        public GsgUnit.ExtendedExecutionState GetScenarioExtendedState()
        {
            if (scenarioStateMachine.IsRunning())
            {
                return GsgUnit.ExtendedExecutionState.Running;
            }
            else
            {
                return GsgUnit.ExtendedExecutionState.Stopped;
            }
        }

        /// <summary>
        /// Unlike RequestScenarioState, this always blocks the caller until the machine is no
        /// longer active.
        /// </summary>
        public void EnsureScenarioStopped()
        {
            scenarioStateMachine.RequestRunningModeChange(false);
            while (scenarioStateMachine.IsActive())
            {
                scenarioStateMachine.Process();
            }
        }

        /// <summary>
        /// Takes only the start position from the parsed content and puts the engine there; the
        /// scenarioFileName field is left as it was, unlike the one-argument overload.
        /// </summary>
        public void SetScenario(string scenarioFileName, string scenarioContent)
        {
            var mgr = new Editors.Scenario.ScenParamsManager();
            mgr.LoadScenarioFileContents(scenarioContent);
            rsgEngine.setPositionLla(new Triple(mgr.StartPos.Latitude, mgr.StartPos.Longitude, mgr.StartPos.Altitude));
        }

        public void SetScenario(string scenarioFileName)
        {
            this.scenarioFileName = scenarioFileName;

            // The markers are matched after ToLower, so case does not matter. A match sets a fixed
            // position and start date; any other name sets the position to 0, 0, 0 and keeps the
            // current start date.
            if (scenarioFileName.ToLower().Contains("ecall") ||
                scenarioFileName.ToLower().Contains("unr144"))
            {
                var parser = new TortaNia.BaseTypes.GeoPointParser();
                var pos = parser.Parse("N42.2677; W005.330100; 830");
                rsgEngine.setPositionLla(new Triple(pos.Latitude, pos.Longitude, pos.Altitude));
                scenarioStartDateTime = new DateTime(2017, 10, 4, 10, 0, 0);
            }
            else
            {
                rsgEngine.setPositionLla(new Triple(0, 0, 0));
            }
        }

        public ScenarioFileName GetScenarioFileName()
        {
            return new ScenarioFileName(scenarioFileName, ScenarioFileName.ScenType.Unknown);
        }

        /// <summary>
        /// Like the other trajectory setters, it changes the engine only while running and
        /// otherwise throws the shared not-running error.
        /// </summary>
        public void SetHeading(double headingDegrees)
        {
            if (scenarioStateMachine.IsRunning())
            {
                rsgEngine.setHeadingDeg(headingDegrees);
            }
            else
            {
                throw notRunningException;
            }
        }

        public void SetHeadingRate(double headingRate)
        {
            if (scenarioStateMachine.IsRunning())
            {
                rsgEngine.setHeadingRateDegPerSec(headingRate);
            }
            else
            {
                throw notRunningException;
            }
        }

        public void SetEnuSpeed(TortaNia.BaseTypes.OrthoPoint enuSpeed)
        {
            if (scenarioStateMachine.IsRunning())
            {
                // X, Y and Z are passed in that order as the engine's ENU velocity triple.
                rsgEngine.setVelocityEnu(new Triple(enuSpeed.X, enuSpeed.Y, enuSpeed.Z));
            }
            else
            {
                throw notRunningException;
            }
        }

        public double GetPower()
        {
            return currentPower;
        }

        public void SetRefPower(double refPower)
        {
            currentPower = refPower;
        }

        public void SetPower(double power)
        {
            currentPower = power;
        }

        public void SetPower(bool on)
        {
        }

        public void SetPower(GnssType gnss, PowerValue power)
        {
        }

        /// <summary>
        /// Unlike the other trajectory setters, it updates the engine whether or not the scenario
        /// is running.
        /// </summary>
        public void SetPosition(TortaNia.BaseTypes.GisGeoPointConst pos)
        {
            rsgEngine.setPositionLla(new Triple(pos.Latitude, pos.Longitude, pos.Altitude));
        }

        public ScenarioDuration? GetScenarioDuration()
        {
            return duration;
        }

        public void SetScenarioDuration(ScenarioDuration scenDuration)
        {
            duration = scenDuration;
        }

        /// <summary>
        /// GetScenarioDateTime and GetClockModel call this, so they throw the not-running error
        /// too.
        /// </summary>
        public TimeSpan GetScenarioTime()
        {
            if (scenarioStateMachine.IsRunning())
            {
                return rsgEngine.getTime();
            }
            else
            {
                throw notRunningException;
            }
        }

        public void GetScenarioDateTime(out DateTime? dateTime, out TimeSpan elapsedTime, GsgTimeScale timeScale)
        {
            elapsedTime = GetScenarioTime();
            // The date is start plus elapsed time, and the UTC scale subtracts 18 s; for example,
            // 100 s elapsed gives start + 82 s.
            dateTime = scenarioStartDateTime + elapsedTime;
            if (timeScale == GsgTimeScale.Utc)
            {
                dateTime = dateTime - TimeSpan.FromSeconds(18);
            }
        }

        public void SetScenarioDateTime(bool ntp, DateTime? dateTime)
        {
            throw new NotImplementedException();
        }

        public DateTime? GetScenarioWaitTillDateTime()
        {
            throw new NotImplementedException();
        }

        public void SetScenarioWaitTillDateTime(DateTime dateTime)
        {
            throw new NotImplementedException();
        }

        public DateTime? GetNtpDateTime(out int leapSeconds)
        {
            throw new NotImplementedException();
        }

        public RsgDataBundle GetRsgData()
        {
            // A snapshot read in one call; the position triple is used as latitude, longitude and
            // altitude in that order.
            if (scenarioStateMachine.IsRunning())
            {
                var bundle = new RsgDataBundle();
                bundle.TimeStamp = rsgEngine.getTime();
                var pos = rsgEngine.getPositionLla();
                bundle.Position = new TortaNia.BaseTypes.GisGeoPointConst(pos[0], pos[1], pos[2]);
                bundle.SpeedOverGround = rsgEngine.getSpeedOverGround();
                bundle.VerticalSpeed = rsgEngine.getVerticalSpeed();
                bundle.HeadingDeg = rsgEngine.getHeadingDeg();
                return bundle;
            }
            else
            {
                throw notRunningException;
            }
        }

        public void SetSpeedOverGround(double sog)
        {
            if (scenarioStateMachine.IsRunning())
            {
                rsgEngine.setSpeedOverGround(sog);
            }
            else
            {
                throw notRunningException;
            }
        }

        public void SetVerticalSpeed(double verticalSpeed)
        {
            if (scenarioStateMachine.IsRunning())
            {
                rsgEngine.setVerticalSpeed(verticalSpeed);
            }
            else
            {
                throw notRunningException;
            }
        }

        #region State machine
        private void OnStarting()
        {
            // Records when starting began, measured on the state machine's own clock.
            scenarioStartingTimer.Init(scenarioStateMachine.Time);
        }

        private void OnScenarioStarting()
        {
            // scenario becomes started after a fixed 5 sec delay
            if (scenarioStartingTimer.GetElapsed(scenarioStateMachine.Time) >= TimeSpan.FromSeconds(5))
            {
                // Checked on each StartingWait callback; until 5 s have passed, the machine stays
                // in its starting phase.
                scenarioStateMachine.SetActualRunningState(
                    TalriTiaAppUtilities.StateMachine.RunningState.Started);
            }
        }

        private void OnScenarioStarted()
        {
            // resets tracking procedure to start
            scenarioRunningTimer.Init(scenarioStateMachine.Time);
            // Resetting here discards any clock model set before the scenario started.
            requestedClockModelParams = new ClockModelParams();
        }

        private void OnRunning()
        {
            // calculate current scenario time - relative to scenario start
            var timeNow = GetRelativeTime();
            // The engine receives time since Started; for example, 2.3 s after Started it is
            // updated to 2.3 s.
            rsgEngine.Update(timeNow);
        }

        private void OnStopping()
        {
        }

        private void OnStoppingWait()
        {
            // The stop completes on the first wait callback, with no delay like the one used when
            // starting.
            scenarioStateMachine.SetActualRunningState(
                TalriTiaAppUtilities.StateMachine.RunningState.Stopped);
        }

        private TimeSpan GetRelativeTime()
        {
            return scenarioRunningTimer.GetElapsed(scenarioStateMachine.Time);
        }

        #endregion
        #region IProcessable implementation
        public void Process()
        {
            // Outside the blocking wait loops, this is the only place the machine advances.
            scenarioStateMachine.Process();
        }

        public TimeSpan ProcessPeriod
        {
            // Requested interval between Process calls.
            get { return TimeSpan.FromSeconds(0.1); }
        }

        public void InitProcessible()
        {
        }

        public void CleanupProcessible()
        {
        }
        #endregion

        #region NOOP in GsgEmulatorCore
        public void SetNoiseGenerationEnabled(bool enabled)
        {
            // Not applicable to emulator
        }

        public void SetCnrDensity(double value)
        {
            // Not applicable to emulator
        }

        public void TurnObservations(int start, int duration, int interval)
        {
            // Not applicable to emulator
        }

        public void TurnRinexNavigationData(bool turn)
        {
            // Not applicable to emulator
        }
        #endregion

        public void GetClockModel(out ClockModelParams clockModelInfo, out TimeSpan queryTime, out double fullBiasDistance)
        {
            // Emulator just echoes back the correct params, nothing else to be done here.
            clockModelInfo = requestedClockModelParams;
            queryTime = GetScenarioTime();
            // fullBiasDistance is distance + speed·dt + acceleration·dt²/2, where dt is query time
            // minus refTime; for example, distance 10, speed 2, acceleration 4 and dt 3 s give 10
            // + 6 + 18 = 34.
            var time_delta = queryTime - requestedClockModelParams.refTime;
            var sec_delta = time_delta.TotalSeconds;
            fullBiasDistance = requestedClockModelParams.distance
                               + sec_delta * requestedClockModelParams.speed
                               + sec_delta * sec_delta * requestedClockModelParams.acceleration / 2.0;
        }

        public void SetClockModel(ClockModelParams clockModelInfo)
        {
            // Emulator just needs to remember the params
            requestedClockModelParams = clockModelInfo;
        }

        public string GetNmeaLog()
        {
            // Has no running check; the date is the start date plus the running timer's elapsed
            // time, without the 18 s UTC adjustment.
            var dateTime = scenarioStartDateTime + scenarioRunningTimer.GetElapsed(scenarioStateMachine.Time);
            var rmc = new NmeaMsgRmc();
            rmc.UtcTime = new NmeaTime(dateTime);
            rmc.Date = new NmeaDate(dateTime);
            rmc.Validity = true;
            var tw = rsgEngine.getPositionLla();
            rmc.GeoPoint = new NmeaGeoPoint(tw[0], tw[1]);
            var gga = new NmeaMsgGga();
            gga.UtcTime = new NmeaTime(dateTime);
            gga.FixQuality = FixQuality.SinglePointFix;
            gga.GeoPoint = new NmeaGeoPoint(tw[0], tw[1]);
            gga.MslAltitude = tw[2];
            // Geoid height 0 makes the reported MSL altitude equal the engine altitude.
            gga.GeoidHeight = 0.0;

            // Returns RMC then GGA, each followed by a newline.
            return string.Format("{0}\n{1}\n", rmc.ToString(), gga.ToString());
        }


        public PowerValue GetPower(SatelliteId satId)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<SatelliteId> GetSatellitesInView()
        {
            throw new NotImplementedException();
        }
    }
}
