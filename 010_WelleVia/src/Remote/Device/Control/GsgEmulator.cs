/*
 * Implements the GSG unit interface by handing calls to a GsgEmulatorCore that is driven by its
 * own BackgroundComponentWorker. Queries use SendAction, copy the core's answer into a local
 * inside the lambda, and return that local afterwards. Commands with no result use PostAction and
 * return nothing. The worker is started in the constructor and stopped in the finalizer. Several
 * date-time, NTP and per-satellite members throw NotSupportedException and never reach the core.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Device.Core;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaLicChecker;
using TortaNia.BaseTypes;
using WelleVia.Remote.Receiver;
using TalriTiaNmea.BaseTypes;

namespace WelleVia.Remote.Device.Control
{
    public class GsgEmulator : IGsgInterface
    {
        /// <summary>
        /// Holds the emulated unit's state, which the lambdas passed to the worker read and change.
        /// </summary>
        private readonly GsgEmulatorCore core;
        private readonly BackgroundComponentWorker worker;

        /// <summary>
        /// The core and the worker share one time provider, and Attach runs before Start, so the
        /// core is registered before the worker begins running.
        /// </summary>
        public GsgEmulator(TalriTiaAppUtilities.Time.ITimeProvider timeProvider)
        {
            core = new GsgEmulatorCore(timeProvider);
            worker = new BackgroundComponentWorker(timeProvider, "GsgEmulatorWorker");

            worker.Attach(core);
            worker.Start();
        }

        /// <summary>
        /// Stops the worker only when the garbage collector finalizes this object.
        /// </summary>
        ~GsgEmulator()
        {
            worker.Stop();
        }

        /// <summary>
        /// Uses SendAction like the queries, so the timeout is handed to the core on the worker
        /// rather than applied here.
        /// </summary>
        public void Connect(int timeout)
        {
            worker.SendAction(() => core.Connect(timeout));
        }


        public void Disconnect()
        {
            worker.SendAction(() => core.Disconnect());
        }

        /// <summary>
        /// Passes both the file name and its content; the overload below passes only the name.
        /// </summary>
        public void SetScenario(string scenarioFileName, string scenarioContent)
        {
            worker.PostAction(() => core.SetScenario(scenarioFileName, scenarioContent));
        }

        public void SetScenario(string scenarioFileName)
        {
            worker.PostAction(() => core.SetScenario(scenarioFileName));
        }

        public ScenarioFileName GetScenarioFileName()
        {
            // Starts at the type default and is overwritten inside the lambda; the method returns
            // whatever the lambda assigned by the time SendAction returned.
            ScenarioFileName result = default(ScenarioFileName);
            worker.SendAction(() => result = core.GetScenarioFileName());
            return result;
        }

        /// <summary>
        /// Posted like the other setters, so the wait flag is handled by the core on the worker,
        /// not by this method.
        /// </summary>
        public void RequestScenarioState(GsgUnit.State state, bool forceNtpSync, bool wait)
        {
            worker.PostAction(() => core.RequestScenarioState(state, forceNtpSync, wait));
        }

        public GsgUnit.State GetScenarioState()
        {
            // Set to Unknown so the variable has a defined value before the lambda overwrites it.
            GsgUnit.State result = GsgUnit.State.Unknown;
            worker.SendAction(() => result = core.GetScenarioState());
            return result;
        }

        public GsgUnit.ExtendedExecutionState GetScenarioExtendedState()
        {
            GsgUnit.ExtendedExecutionState result = GsgUnit.ExtendedExecutionState.Unknown;
            worker.SendAction(() => result = core.GetScenarioExtendedState());
            return result;
        }

        public void SetHeading(double headingDegrees)
        {
            worker.PostAction(() => core.SetHeading(headingDegrees));
        }

        public void SetHeadingRate(double headingRate)
        {
            worker.PostAction(() => core.SetHeadingRate(headingRate));
        }

        public void SetEnuSpeed(OrthoPoint enuSpeed)
        {
            worker.PostAction(() => core.SetEnuSpeed(enuSpeed));
        }

        public double GetPower()
        {
            double result = 0;
            worker.SendAction(() => result = core.GetPower());
            return result;
        }

        public void SetRefPower(double refPower)
        {
            worker.PostAction(() => core.SetRefPower(refPower));
        }

        /// <summary>
        /// The three SetPower overloads cover a single level, a level per GNSS and an on/off
        /// switch; each one posts to the matching core overload.
        /// </summary>
        public void SetPower(double power)
        {
            worker.PostAction(() => core.SetPower(power));
        }

        public void SetPower(GnssType gnss, PowerValue power)
        {
            worker.PostAction(() => core.SetPower(gnss, power));
        }

        public void SetPower(bool on)
        {
            worker.PostAction(() => core.SetPower(on));
        }

        public void SetPosition(GisGeoPointConst pos)
        {
            worker.PostAction(() => core.SetPosition(pos));
        }

        public ScenarioDuration? GetScenarioDuration()
        {
            ScenarioDuration? result = default(ScenarioDuration?);
            worker.SendAction(() => result = core.GetScenarioDuration());
            return result;
        }

        public void SetScenarioDuration(ScenarioDuration scenDuration)
        {
            worker.PostAction(() => core.SetScenarioDuration(scenDuration));
        }

        public TimeSpan GetScenarioTime()
        {
            TimeSpan result = TimeSpan.Zero;
            worker.SendAction(() => result = core.GetScenarioTime());
            return result;
        }

        /// <summary>
        /// The out values are routed through locals because a lambda cannot capture out parameters;
        /// resultDateTime starts as a non-null default DateTime and then takes whatever the core
        /// writes.
        /// </summary>
        public void GetScenarioDateTime(out DateTime? dateTime, out TimeSpan elapsedTime, GsgTimeScale timeScale)
        {
            TimeSpan resultElapsedTime = TimeSpan.Zero;
            DateTime? resultDateTime = new DateTime();
            worker.SendAction(() => core.GetScenarioDateTime(out resultDateTime, out resultElapsedTime, timeScale));
            dateTime = resultDateTime;
            elapsedTime = resultElapsedTime;
        }

        /// <summary>
        /// This member and the next three throw NotSupportedException without touching the core.
        /// </summary>
        public void SetScenarioDateTime(bool ntp, DateTime? dateTime)
        {
            throw new NotSupportedException();
        }

        public DateTime? GetScenarioWaitTillDateTime()
        {
            throw new NotSupportedException();
        }

        public void SetScenarioWaitTillDateTime(DateTime dateTime)
        {
            throw new NotSupportedException();
        }

        public DateTime? GetNtpDateTime(out int leapSeconds)
        {
            throw new NotSupportedException();
        }

        public RsgDataBundle GetRsgData()
        {
            RsgDataBundle result = null;
            worker.SendAction(() => result = core.GetRsgData());
            return result;
        }

        public void SetSpeedOverGround(double sog)
        {
            worker.PostAction(() => core.SetSpeedOverGround(sog));
        }

        public void SetVerticalSpeed(double verticalSpeed)
        {
            worker.PostAction(() => core.SetVerticalSpeed(verticalSpeed));
        }

        public void SetNoiseGenerationEnabled(bool enabled)
        {
        }

        public void SetCnrDensity(double value)
        {
        }

        private void DoProcess()
        {
            core.Process();
        }

        public void TurnObservations(int start, int duration, int interval)
        {
            core.TurnObservations(start, duration, interval);
        }

        public void TurnRinexNavigationData(bool turn)
        {
            core.TurnRinexNavigationData(turn);
        }

        public void SetClockModel(ClockModelParams clockModelInfo)
        {
            worker.PostAction(() => core.SetClockModel(clockModelInfo));
        }

        /// <summary>
        /// Uses the same out-parameter copy pattern as GetScenarioDateTime, here for three values.
        /// </summary>
        public void GetClockModel(out ClockModelParams clockModelInfo, out TimeSpan queryTime, out double fullBiasDistance)
        {
            ClockModelParams tmpClockModelParams;
            TimeSpan tmpQueryTime = TimeSpan.Zero;
            double tmpFullBiasDistance = 0;

            tmpClockModelParams = default(ClockModelParams);
            worker.SendAction(() => core.GetClockModel(out tmpClockModelParams, out tmpQueryTime, out tmpFullBiasDistance));
            clockModelInfo = tmpClockModelParams;
            queryTime = tmpQueryTime;
            fullBiasDistance = tmpFullBiasDistance;
        }

        public string GetNmeaLog()
        {
            string result = null;
            worker.SendAction(() => result = core.GetNmeaLog());
            return result;
        }

        /// <summary>
        /// Per-satellite power and satellites in view are not emulated; both members throw
        /// NotSupportedException.
        /// </summary>
        public PowerValue GetPower(SatelliteId satId)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<SatelliteId> GetSatellitesInView()
        {
            throw new NotSupportedException();
        }
    }
}
