/*
 * Runs a sequence of eCall tests by driving a receiver controller and a scenario runner through
 * outgoing request events, and consuming their notifications as acknowledgements. A
 * StandardStateMachine2 governs start and stop. On Starting it rebuilds the test list from the
 * current config and asks the receiver to run, and AllReadyTracker confirms the actual running
 * state once the collaborators report back. Each test yields command steps, which receive
 * TestControl to issue requests. Every incoming notification, plus a monotonic-time tick from
 * Process, is wrapped as an ack and fed to the pending step, whose completion or
 * ECallCommandException advances to the next step or test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TortaNia.BaseTypes;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Time;
using TalriTiaNmea.BaseTypes;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Receiver;

namespace WelleVia.Remote.ECall
{
    public class ECallControllerCore : IProcessable
    {
        /// <summary>
        /// Carries no data; a fresh instance is raised with TestStarted for each test that begins.
        /// </summary>
        public class ECallTestInfo
        {}

        #region Public events

        public event Action<ReceiverControllerSettings?> ReceiverControllerActiveStateRequest;
        public event Action ReceiverControllerColdRestartRequest;
        public event Action<ScenarioRunnerSettings?> ScenarioRunRequest;
        public event Action<ScenarioRunnerPowerControlRequest> ScenarioPowerRequest;
        public event Action<bool> ScenarioSatSystemMonitoringRequest;
        public event Action<ReceiverDataRecordingSettings> ReceiverDataRecordingRequest;
        public event Action<ScenarioDataRecordingSettings> ScenarioDataRecordingRequest;

        /// <summary>
        /// Subscriptions go straight to the state machine's ActiveModeChanged, so this class never
        /// raises the event itself.
        /// </summary>
        public event Action<bool> ActiveStatusChanged
        {
            add { sm.ActiveModeChanged += value; }
            remove { sm.ActiveModeChanged -= value; }
        }

        public event Action<ECallTestInfo> TestStarted;
        public event Action TestsCompleted;
        public event Action<ECallLogRecord> LogNotification;

        public event Action<Exception> ErrorHappened
        {
            add { sm.ErrorHappened += value; }
            remove { sm.ErrorHappened -= value; }
        }

        public event Action<PositionErrorViewSetup> PositionErrorViewInit;
        public event Action<ECallPositionDiffModel.UpdateInfo> PositionErrorViewUpdate;
        public event Action<PositionErrorViewComplete> PositionErrorViewComplete;

        #endregion

        #region Constructor

        /// <summary>
        /// The machine is made able, allowed and enabled at once, so it only waits for SetActive to
        /// request running mode.
        /// </summary>
        public ECallControllerCore(ITimeProvider timeProvider)
        {
            sm = new StandardStateMachine2(@"ECallController", timeProvider);

            sm.SetAbleToRun(true);
            sm.SetAllowedToRun(true);
            sm.RequestEnabledMode(true);

            // Clearing the last execution info keeps log records of a new run from being
            // extrapolated against the previous scenario's time.
            sm.Starting += () =>
            {
                lastScenarioExecutionInfo = null;
                InitTestsEnumerator();
                RequestReceiverControllerState(new ReceiverControllerSettings
                {
                    NoAutoColdRestart = true,
                    IgnoreNmeaBeforeColdStart = true
                });
                // Init must precede Add, because Add throws once the tracker has fired or been
                // invalidated; only the receiver is awaited on start, so the machine counts as
                // running when the receiver reports running.
                allReadyTracker.Init(() => sm.SetActualRunningState(true));
                allReadyTracker.Add(StateTrackers.Receiver, true);
            };

            // Passing null to both collaborators asks them to deactivate, and the machine counts
            // as stopped only after both report not running.
            sm.Stopping += () =>
            {
                RequestReceiverControllerState(null);
                RequestScenarioState(null, null);
                allReadyTracker.Init(() => sm.SetActualRunningState(false));
                allReadyTracker.Add(StateTrackers.Receiver, false);
                allReadyTracker.Add(StateTrackers.Scenario, false);
            };

            sm.Started += () =>
            {
                MoveToNextTest();
            };

            // Any change of running state disarms the tracker, so late reports from collaborators
            // are ignored until the next Starting or Stopping re-arms it.
            sm.RunningStateChanged += state =>
            {
                allReadyTracker.Invalidate();
            };

            // Passed to every step's Begin so steps reach the private request methods below.
            testControl = new TestControl(this);
            logger = new ECallLogger((type, line, time) => NotifyLog(type, line, time));
        }


        private enum StateTrackers
        {
            Receiver,
            Scenario
        }

        #endregion

        public void InitProcessible()
        {
        }

        public void CleanupProcessible()
        {
        }

        #region Public API

        /// <summary>
        /// A null config requests stop and keeps the previous config; a non-null one is stored
        /// first, because Starting builds the test suite from it.
        /// </summary>
        public void SetActive(ECallConfig? cfg)
        {
            if (cfg.HasValue)
            {
                config = cfg.Value;
            }
            sm.RequestRunningModeChange(cfg.HasValue);
        }

        #endregion

        #region Standard state machine services

        private void RequestReceiverControllerState(ReceiverControllerSettings? activeSettings)
        {
            var ev = ReceiverControllerActiveStateRequest;
            ev?.Invoke(activeSettings);
        }

        private void RequestReceiverColdRestart()
        {
            var ev = ReceiverControllerColdRestartRequest;
            ev?.Invoke();
        }

        public void OnReceiverControllerStateChanged(bool running)
        {
            allReadyTracker.ProcessStateChange(StateTrackers.Receiver, running);
        }

        public void OnReceiverColdRestarted()
        {
            HandleAckEvent(new ReceiverResetAck());
        }

        /// <summary>
        /// A null name becomes a null request, which asks the scenario runner to stop; nothing is
        /// built when no handler is subscribed.
        /// </summary>
        private void RequestScenarioState(string name, TimeSpan? scenarioDurationOverriden)
        {
            var ev = ScenarioRunRequest;
            if (ev != null)
            {
                if (name != null)
                {
                    var settings = new ScenarioRunnerSettings
                    {
                        ScenarioName = name,
                        DirectStartNoArming = true,
                        AllowScenarioSelfStop = true,
                        ScenarioDuration = scenarioDurationOverriden
                    };
                    ev(settings);
                }
                else
                {
                    ev(null);
                }
            }
        }

        private void RequestPowerState(bool on)
        {
            var ev = ScenarioPowerRequest;
            if (ev != null)
            {
                var req = new ScenarioRunnerPowerControlRequest
                {
                    AllOnNotOff = on,
                };
                ev(req);
            }
        }

        /// <summary>
        /// GPS gets its own power 3 dB above the common level, e.g. -130 dBm common gives GPS -127
        /// dBm.
        /// </summary>
        private void RequestPowerLevel(double powerDbm)
        {
            var ev = ScenarioPowerRequest;
            if (ev != null)
            {
                var req = new ScenarioRunnerPowerControlRequest
                {
                    CommonPower = powerDbm,
                    GnssPowers = ImmutableDict<GnssType, PowerValue>.Empty.SetItem(GnssType.Gps, new PowerValue(powerDbm + 3))
                };
                ev(req);
            }
        }

        /// <summary>
        /// Does nothing unless a log folder is configured. Null params send null to both
        /// subscribers to turn recording off. If building a path throws, the method returns at
        /// once, so a failure on the receiver path also skips the scenario request.
        /// </summary>
        private void RequestDataRecordingEnabled(ECallDataRecordingParams recordingParams)
        {
            if (!string.IsNullOrEmpty(config.CommonOptionsConfig.DataLogFolder))
            {
                var eventRx = ReceiverDataRecordingRequest;
                var eventGsg = ScenarioDataRecordingRequest;
                if (eventRx != null && recordingParams != null)
                {
                    var setup = new ReceiverDataRecordingSettings();
                    try
                    {
                        setup.NmeaLogPath = GetDataRecordingFilePath(@"rcv", "nmea", recordingParams);
                        if (config.CommonOptionsConfig.LogReceiverRawStream)
                        {
                            setup.RawLogPath = GetDataRecordingFilePath(@"rcv", "raw", recordingParams);
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    eventRx(setup);
                }
                else
                {
                    eventRx?.Invoke(null);
                }

                if (eventGsg != null && recordingParams != null)
                {
                    var setup = new ScenarioDataRecordingSettings();
                    try
                    {
                        setup.NmeaFilePath = GetDataRecordingFilePath(@"gsg", "nmea", recordingParams);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    eventGsg(setup);
                }
                else
                {
                    eventGsg?.Invoke(null);
                }

            }
        }

        /// <summary>
        /// Builds "{LogFilesId}_{base}[_N{iteration}]_{rcv|gsg}.{ext}" inside DataLogFolder.
        /// </summary>
        private string GetDataRecordingFilePath(string suffixForRxOrGsg, string fileExtensionWithoutDot, ECallDataRecordingParams recordingParams)
        {
            var commonNamePart = recordingParams.BasePartOfLogFileName;
            // With IterationsCount 12 the width is (int)Log10(12)+1 = 2, so zero-based iteration 4
            // yields "_N05"; a count of 0 adds no iteration part.
            if (recordingParams.IterationsCount != 0)
            {
                var numberOfDigits = (int)Math.Log10(recordingParams.IterationsCount) + 1;
                var formatStr = @"{0:D" + numberOfDigits.ToString() + @"}";
                var iterationAsOneBased = recordingParams.Iteration + 1;
                commonNamePart += @"_N" + String.Format(formatStr, iterationAsOneBased);
            }
            // A null id leaves the file name starting with "_".
            var logFilesIdFull = config.CommonOptionsConfig.LogFilesId ?? String.Empty;
            var fileName = $@"{logFilesIdFull}_{commonNamePart}_{suffixForRxOrGsg}.{fileExtensionWithoutDot}";
            return System.IO.Path.Combine(config.CommonOptionsConfig.DataLogFolder, fileName);
        }

        private void RequestSetSatSystemMonitoringEnabled(bool monitoringEnabled)
        {
            var reqMon = ScenarioSatSystemMonitoringRequest;
            reqMon?.Invoke(monitoringEnabled);
        }

        /// <summary>
        /// One notification serves two consumers: the start/stop tracker and the pending test step.
        /// </summary>
        public void OnScenarioStateChanged(ScenarioStatusInfo info)
        {
            allReadyTracker.ProcessStateChange(StateTrackers.Scenario, info.IsRunning);
            HandleAckEvent(new ScenarioRunStatusAck(info));
        }

        public void OnPositionFixStatusChanged(PositionFixInfo positionFixInfo)
        {
            HandleAckEvent(new ReceiverPositionFixStatusAck(positionFixInfo));
        }

        public void OnNmeaMessagesInfoUpdated(NmeaMessagesInfo info)
        {
            HandleAckEvent(new ReceiverNmeaMessagesInfoAck(info));
        }

        public void OnReceiverTimeJumpedBack(ReceiverTimeJumpInfo info)
        {
            HandleAckEvent(new ReceiverTimeJumpAck(info));
        }

        public void OnReceiverGpsEraCorrectionApplied(ReceiverGpsEraCorrectionInfo info)
        {
            HandleAckEvent(new AckDataWrapper<ReceiverGpsEraCorrectionInfo>(info));
        }

        public void OnReceiverColdStartProbablyFailed()
        {
            HandleAckEvent(new ReceiverColdStartFailAck());
        }

        public void OnReceiverPositionUpdated(GisNmeaPoint point)
        {
            HandleAckEvent(new PositionUpdateAck(PositionUpdateAck.PositionSource.Receiver, point));
        }

        public void OnGsgPositionUpdated(GisNmeaPoint point)
        {
            HandleAckEvent(new PositionUpdateAck(PositionUpdateAck.PositionSource.Gsg, point));
        }

        /// <summary>
        /// Stored for NotifyLog, which converts event times to scenario time using the latest
        /// TimeUtc.
        /// </summary>
        public void OnScenarioExecutionInfoUpdated(ScenarioExecutionInfoUpdate info)
        {
            lastScenarioExecutionInfo = info;
            HandleAckEvent(new AckDataWrapper<ScenarioExecutionInfoUpdate>(info));
        }

        public void OnSatSystemPresenceEvent(SatSystemPresenceStatus evnt)
        {
            HandleAckEvent(new AckDataWrapper<SatSystemPresenceStatus>(evnt));
        }

        #endregion

        #region Test executor

        /// <summary>
        /// Resetting the step enumerator makes HandleAckEvent ignore events until a step is
        /// actually started.
        /// </summary>
        private void InitTestsEnumerator()
        {
            var testSuite = new ECallTestSuite(logger, config);
            testsEnumerator = testSuite.GetTests().GetEnumerator();
            testStepEnumerator = null;
        }

        /// <summary>
        /// Loops until some step is left waiting for events (returns true). Tests whose steps all
        /// finish inside Begin are passed over. When the list runs out it re-arms the list and
        /// raises TestsCompleted, returning false. Recording is turned off before every test and
        /// after the last.
        /// </summary>
        private bool MoveToNextTest()
        {
            while (true)
            {
                RequestDataRecordingEnabled(null);

                if (!testsEnumerator.MoveNext())
                {
                    break;
                }

                NotifyLog(ECallLogRecordType.Separator, @"");
                NotifyTestStarted();

                InitTestStepsEnumerator(testsEnumerator.Current);
                if (MoveToNextTestStep())
                {
                    return true;
                }
            }

            StopTests();
            return false;
        }

        private void StopTests()
        {
            InitTestsEnumerator();
            NotifyTestsCompleted();
        }

        private void InitTestStepsEnumerator(IECallTest test)
        {
            testStepEnumerator = test.GetSteps().GetEnumerator();
        }

        /// <summary>
        /// Begin returning true means the step finished immediately, so the loop continues; false
        /// leaves that step current and awaiting acks. Running out of steps nulls the enumerator.
        /// </summary>
        private bool MoveToNextTestStep()
        {
            while (testStepEnumerator.MoveNext())
            {
                if (!testStepEnumerator.Current.Begin(testControl))
                {
                    return true;
                }
            }

            StopSteps();
            return false;
        }

        private void StopSteps()
        {
            testStepEnumerator = null;
        }

        /// <summary>
        /// Feeds an ack to the pending step. True from ProcessEvent advances to the next step, or
        /// the next test when steps run out. An ECallCommandException logs two error lines and
        /// abandons the remaining steps of the test. False without an exception keeps the step
        /// pending. Other exceptions propagate to the caller.
        /// </summary>
        private void HandleAckEvent(IECallCommandAck ack)
        {
            if (testStepEnumerator == null || testStepEnumerator.Current == null)
            {
                return;
            }

            // Acks arriving while the machine is starting or stopping are dropped even if a step
            // is current.
            if (!sm.IsRunning())
            {
                return;
            }

            var isComplete = false;
            var isInterrupted = false;
            try
            {
                isComplete = testStepEnumerator.Current.ProcessEvent(ack);
            }
            catch (ECallCommandException ex)
            {
                isInterrupted = true;

                logger.Log(null, ECallLogRecordType.Error, ex.Message);
                logger.Log(null, ECallLogRecordType.Error, @"Test interrupted");
            }

            if (isComplete)
            {
                if (!MoveToNextTestStep())
                {
                    MoveToNextTest();
                }
            }
            else if (isInterrupted)
            {
                MoveToNextTest();
            }
        }
        #endregion

        #region Services for TestControl

        private void NotifyTestStarted()
        {
            var ev = TestStarted;
            ev?.Invoke(new ECallTestInfo());
        }

        private void NotifyTestsCompleted()
        {
            var ev = TestsCompleted;
            ev?.Invoke();
        }

        /// <summary>
        /// Scenario time is filled only when an event time is given and the last execution info has
        /// TimeUtc; Time is always wall-clock DateTime.Now. No record is built without subscribers.
        /// </summary>
        protected void NotifyLog(ECallLogRecordType logType, string message, DateTime? eventMonotonicDateTime = null)
        {
            var ev = LogNotification;

            if (ev != null)
            {
                var rec = new ECallLogRecord
                {
                    Type = logType,
                    Message = message
                };

                if (eventMonotonicDateTime.HasValue && lastScenarioExecutionInfo.HasValue)
                {
                    var scenTimes = lastScenarioExecutionInfo.Value.TimeUtc;
                    if (scenTimes.HasValue)
                    {
                        rec.ScenarioDateTimeUtc = scenTimes.Value.GetExtrapolatedScenarioDateTime(eventMonotonicDateTime.Value);
                    }
                }

                rec.Time = DateTime.Now;
                ev(rec);
            }
        }

        #endregion

        #region TestControl implementation

        /// <summary>
        /// Exposes the core's private request methods and view events to test steps through
        /// ECallTestControl.
        /// </summary>
        private class TestControl : ECallTestControl
        {
            private readonly ECallControllerCore parent;

            public TestControl(ECallControllerCore parent)
            {
                this.parent = parent;
            }

            public void ReceiverReset()
            {
                parent.RequestReceiverColdRestart();
            }


            public void StartScenario(string name, TimeSpan? scenarioDurationOverriden)
            {
                parent.RequestScenarioState(name, scenarioDurationOverriden);
            }

            public void StopScenario()
            {
                parent.RequestScenarioState(null, null);
            }

            public void SetPowerOn(bool on)
            {
                parent.RequestPowerState(on);
            }

            public void SetPower(double valueDbm)
            {
                parent.RequestPowerLevel(valueDbm);
            }

            /// <summary>
            /// The same clock is stamped into the MonotonicTimeAck sent from Process, so steps can
            /// compare times they read here with the ticks they receive.
            /// </summary>
            public DateTime GetMonotonicTime()
            {
                return parent.sm.Time;
            }

            public void SetNmeaDataRecording(ECallDataRecordingParams recordingParams)
            {
                parent.RequestDataRecordingEnabled(recordingParams);
            }

            public void SetSatSystemMonitoringEnabled(bool enabled)
            {
                parent.RequestSetSatSystemMonitoringEnabled(enabled);
            }

            public void InitPositionErrorView(PositionErrorViewSetup viewSetup)
            {
                var ev = parent.PositionErrorViewInit;
                ev?.Invoke(viewSetup);
            }

            public void UpdatePositionErrorView(ECallPositionDiffModel.UpdateInfo info)
            {
                var ev = parent.PositionErrorViewUpdate;
                ev?.Invoke(info);
            }

            public void CompletePositionErrorView(PositionErrorViewComplete info)
            {
                var ev = parent.PositionErrorViewComplete;
                ev?.Invoke(info);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// A one-second period for Process.
        /// </summary>
        public TimeSpan ProcessPeriod => TimeSpan.FromSeconds(1);

        #endregion

        /// <summary>
        /// The pending step sees the current machine time before the state machine runs its own
        /// processing.
        /// </summary>
        public void Process()
        {
            HandleAckEvent(new MonotonicTimeAck(sm.Time));
            sm.Process();
        }

        #region Data members

        /// <summary>
        /// Defaults until SetActive supplies a config.
        /// </summary>
        private ECallConfig config = new ECallConfig();

        private readonly StandardStateMachine2 sm;

        private readonly TestControl testControl;
        private readonly ECallLogger logger;

        private readonly AllReadyTracker<StateTrackers> allReadyTracker = new AllReadyTracker<StateTrackers>();

        /// <summary>
        /// Null until the scenario runner reports; reset on each start.
        /// </summary>
        private ScenarioExecutionInfoUpdate? lastScenarioExecutionInfo = null;

        private IEnumerator<IECallTest> testsEnumerator;
        /// <summary>
        /// Null whenever no step is waiting for acks.
        /// </summary>
        private IEnumerator<IECallCommand> testStepEnumerator;

        #endregion


        #region AllReadyTracker class

        /// <summary>
        /// One-shot barrier: Init arms it, Add registers items with desired states, and
        /// ProcessStateChange records reports. When every item matches its desired state, it
        /// disarms and runs the action once. For example, after Stopping adds Receiver=false and
        /// Scenario=false, the action fires only when the second of the two reports not running.
        /// </summary>
        private class AllReadyTracker<T>
        {
            private Action actionOnReady;
            private bool isValid;
            private readonly Dictionary<T, State> items = new Dictionary<T, State>();

            class State
            {
                public bool DesiredState;
                public bool InDesiredState;
            }

            public void Init(Action actionOnReady)
            {
                this.actionOnReady = actionOnReady;
                items.Clear();
                isValid = true;
            }

            public void Invalidate()
            {
                isValid = false;
            }

            /// <summary>
            /// Throws on a disarmed tracker or a duplicate id.
            /// </summary>
            public void Add(T id, bool desiredState)
            {
                CheckObjectNotUsed();

                if (items.ContainsKey(id))
                {
                    var message = string.Format("AllReadyTracker: Specified item ({0}) is already in the list", id);
                    throw new ArgumentException(message);
                }

                items.Add(id, new State {DesiredState = desiredState});
            }

            /// <summary>
            /// Only a report for a registered id can trigger the action, so a tracker with no items
            /// never fires.
            /// </summary>
            public void ProcessStateChange(T id, bool state)
            {
                if (!isValid)
                {
                    return;
                }

                if (!items.ContainsKey(id))
                {
                    return;
                }

                // A later report with the opposite state clears the item's ready flag, so
                // readiness is judged on the latest report of each item.
                items[id].InDesiredState = items[id].DesiredState == state;

                if (CheckAllReady())
                {
                    // Disarmed before the action runs, so reports raised during or after it cannot
                    // fire it twice.
                    isValid = false;
                    actionOnReady();
                }
            }

            private void CheckObjectNotUsed()
            {
                if (!isValid)
                {
                    throw new ArgumentException("AllReadyTracker: The object has been already used once");
                }
            }

            private bool CheckAllReady()
            {
                return items.All(kvp => kvp.Value.InDesiredState);
            }
        }

        #endregion
    }
}
