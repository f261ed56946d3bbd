/*
 * Runs an eCall test session by wiring a scenario runner, a receiver controller and an eCall test
 * controller onto two background workers and relaying their events to the GUI thread. A caller
 * passes a Config to SetRunning, which starts both workers through a shared awaiter. Its lifecycle
 * hooks open the hardware, hand the receiver to the receiver controller and activate the test
 * controller. Passing null deactivates the test controller and then releases the hardware. Errors
 * from all components collect in one accumulator that notifies the GUI on the first error of each
 * run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;
using TalriTiaAppUtilities.ComPort;
using TalriTiaAppUtilities.StateMachine;
using TalriTiaAppUtilities.Threading;
using TalriTiaAppUtilities.Time;
using TortaNia.BaseTypes;
using TalriTiaNmea.Services.Messages;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Remote.Connection;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Receiver;
using WelleVia.Remote.Recorder;
using WelleVia.Remote.Spoofing;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Remote.ECall
{
    // Facade and session controller for ECall routines
    public class ECallManager
    {
        /// <summary>
        /// Built from the GUI synchronization context; the public events below are raised through
        /// delegates it creates. The events are passed to it as lambdas rather than as their
        /// current values.
        /// </summary>
        private readonly SyncExecutor syncExecutor;
        /// <summary>
        /// One monotonic time source shared by both workers and all three components, so their
        /// timing uses the same clock.
        /// </summary>
        private readonly ITimeProvider timeProvider = new MonotonicTimeMachine();
        /// <summary>
        /// Hosts both scenarioRunner and eCallController, while receiverWorker hosts only
        /// receiverController.
        /// </summary>
        private readonly BackgroundComponentWorker mainWorker;
        private readonly BackgroundComponentWorker receiverWorker;
        /// <summary>
        /// Starts and stops both workers as one group and raises the BeforeStart,
        /// AfterWorkersStart, BeforeStop and AfterStop hooks handled at the end of this class.
        /// </summary>
        private readonly BackgroundComponentAwaiter workersGroup;
        private readonly WorkersSession session;
        /// <summary>
        /// Holds the serial ports, receiver and generator connection for one run: filled by Init in
        /// OnBeforeStart and released by Cleanup in OnAfterStop or when start fails.
        /// </summary>
        private readonly Resources hwResources = new Resources();
        private readonly ErrorsAccumulator errorsAccumulator = new ErrorsAccumulator();

        private ScenarioRunner scenarioRunner;
        private ReceiverController receiverController;
        private ECallController eCallController;

        public bool GsgEmulatorMode { get { return false; } }
        public GsgEmulator GsgEmulator { get { return hwResources.GsgEmulator; } }

        public ECallManager(SynchronizationContext guiSyncContext)
        {
            this.syncExecutor = new SyncExecutor(guiSyncContext);
            this.mainWorker = new BackgroundComponentWorker(this.timeProvider, "MainWorker");
            this.receiverWorker = new BackgroundComponentWorker(this.timeProvider, "ReceiverWorker");
            this.workersGroup = new BackgroundComponentAwaiter();
            this.session = new WorkersSession(this.workersGroup);

            // Kept in a local because it is both a runner plugin and a separate event source wired
            // below.
            var satSystemMonitor = new ScenarioSatSystemPresenceMonitorPlugin();

            this.scenarioRunner = new ScenarioRunner(this.hwResources,
                this.timeProvider,
                new ScenarioRunnerPluginBase[] { satSystemMonitor });

            this.receiverController = new ReceiverController(this.timeProvider);
            this.eCallController = new ECallController(this.timeProvider);

            // Each component is bound to its worker before the workers join the group, so a later
            // start runs all of them.
            this.scenarioRunner.AssignToWorker(this.mainWorker);
            this.receiverController.AssignToWorker(this.receiverWorker);
            this.eCallController.AssignToWorker(this.mainWorker);

            this.workersGroup.AddWorker(this.mainWorker);
            this.workersGroup.AddWorker(this.receiverWorker);

            this.workersGroup.BeforeStart += OnBeforeStart;
            this.workersGroup.AfterWorkersStart += OnAfterWorkersStart;
            this.workersGroup.BeforeStop += OnBeforeStop;
            this.workersGroup.AfterStop += OnAfterStop;

            // The controller's active state is fed back to the group; a second, GUI-marshalled
            // handler for the same event is added further down.
            this.eCallController.ActiveStatusChanged += this.workersGroup.OnWorkingStateChanged;

            // Receiver wiring comes in request/notification pairs: eCallController issues requests
            // such as activation, cold restart and NMEA recording, and receiverController reports
            // state, fix, time and message events back to it.
            this.eCallController.ReceiverControllerActiveStateRequest += this.receiverController.SetActive;
            this.receiverController.RunningStatusChanged += this.eCallController.OnReceiverControllerStateChanged;
            this.eCallController.ReceiverControllerColdRestartRequest += this.receiverController.ColdRestart;
            this.receiverController.ColdRestarted += this.eCallController.OnReceiverColdRestarted;
            this.receiverController.PositionFixStatusChanged += this.eCallController.OnPositionFixStatusChanged;
            this.receiverController.NmeaMessagesInfoUpdated += this.eCallController.OnNmeaMessagesInfoUpdated;
            this.receiverController.ReceiverTimeJumpedBack += this.eCallController.OnReceiverTimeJumpedBack;
            this.receiverController.ReceiverGpsEraCorrectionApplied += this.eCallController.OnReceiverGpsEraCorrectionApplied;
            this.receiverController.ColdStartProbablyFailed += this.eCallController.OnReceiverColdStartProbablyFailed;
            this.eCallController.ReceiverDataRecordingRequest += this.receiverController.SetNmeaDataRecording;

            // Scenario wiring follows the same pattern for recording, satellite-system monitoring,
            // run and power requests.
            this.eCallController.ScenarioDataRecordingRequest += this.scenarioRunner.SetDataRecording;
            // Scenario execution info goes to both the receiver controller and, further down, the
            // eCall controller.
            this.scenarioRunner.ScenarioExecutionInfoUpdated += this.receiverController.OnScenarioExecutionInfoUpdate;
            this.eCallController.ScenarioSatSystemMonitoringRequest += satSystemMonitor.SetEnabled;
            satSystemMonitor.SatSystemPresenceEvent += this.eCallController.OnSatSystemPresenceEvent;
            this.eCallController.ScenarioRunRequest += this.scenarioRunner.SetActive;
            this.scenarioRunner.ScenarioExtendedRunningStatusChanged += this.eCallController.OnScenarioStateChanged;
            this.eCallController.ScenarioPowerRequest += this.scenarioRunner.SetPower;

            // The eCall controller receives positions from both the receiver and the scenario, one
            // handler per source.
            this.receiverController.PositionUpdated += this.eCallController.OnReceiverPositionUpdated;
            this.scenarioRunner.PositionUpdated += this.eCallController.OnGsgPositionUpdated;
            this.scenarioRunner.ScenarioExecutionInfoUpdated += this.eCallController.OnScenarioExecutionInfoUpdated;

            // A cold restart the receiver cannot do itself is passed to the GUI; the GUI reports
            // completion through OnReceiverManualRestartCompleted.
            this.receiverController.ExternalColdRestartRequested +=
                this.syncExecutor.CreateDelegate<IReceiver>(() => this.ReceiverManualColdRestartRequest);

            this.eCallController.TestStarted +=
                this.syncExecutor.CreateDelegate<ECallControllerCore.ECallTestInfo>(() => this.TestStarted);
            this.eCallController.TestsCompleted +=
                this.syncExecutor.CreateDelegate(() => this.TestsCompleted);

            // Both satellite sources raise the same public event, tagged with Receiver or Scenario
            // so subscribers can tell them apart.
            this.receiverController.SatellitesInViewUpdated +=
                this.syncExecutor.CreateDelegateWrapper<SatellitesInViewInfo>(info =>
                {
                    // Skips the call when no handler is subscribed.
                    if (this.SatellitesInViewUpdated != null)
                        this.SatellitesInViewUpdated(SatellitesInViewInfo.SourceType.Receiver, info);
                });

            this.scenarioRunner.SatellitesInViewUpdated +=
                this.syncExecutor.CreateDelegateWrapper<SatellitesInViewInfo>(info =>
                {
                    if (this.SatellitesInViewUpdated != null)
                        this.SatellitesInViewUpdated(SatellitesInViewInfo.SourceType.Scenario, info);
                });

            // Errors processing

            this.receiverController.ErrorHappened += errorsAccumulator.OnError;
            // All four error sources share one accumulator, so errors from either worker go into a
            // single list.
            this.scenarioRunner.ComminucationErrorHappened += errorsAccumulator.OnError;
            this.scenarioRunner.ScenarioExceptionHappened += errorsAccumulator.OnError;
            this.eCallController.ErrorHappened += errorsAccumulator.OnError;

            // The GUI is told once per run, on the first error; the full list is read through
            // GetExceptionsList.
            this.errorsAccumulator.FirstError += this.syncExecutor.CreateDelegate(() => this.ErrorHappened);

            this.eCallController.LogNotification += this.syncExecutor.CreateDelegate<ECallLogRecord>(() => this.LogNotification);
            this.eCallController.ActiveStatusChanged += this.syncExecutor.CreateDelegate<bool>(() => this.ActiveStatusChanged);
            this.eCallController.PositionErrorViewInit += this.syncExecutor.CreateDelegate<PositionErrorViewSetup>(() => this.PositionErrorViewInit);
            this.eCallController.PositionErrorViewUpdate += this.syncExecutor.CreateDelegate<ECallPositionDiffModel.UpdateInfo>(() => this.PositionErrorViewUpdate);
            this.eCallController.PositionErrorViewComplete += this.syncExecutor.CreateDelegate<PositionErrorViewComplete>(() => this.PositionErrorViewComplete);
        }


        public event Action<IReceiver> ReceiverManualColdRestartRequest;
        public event Action<ECallControllerCore.ECallTestInfo> TestStarted;
        public event Action TestsCompleted;
        public event Action ErrorHappened;
        public event Action<ECallLogRecord> LogNotification;
        /// <summary>
        /// Unlike the other public events, this one is raised directly inside OnBeforeStart and not
        /// through syncExecutor.
        /// </summary>
        public event Action<LogHeader> LogHeaderNotification;
        public event Action<bool> ActiveStatusChanged;
        public event Action<PositionErrorViewSetup> PositionErrorViewInit;
        public event Action<ECallPositionDiffModel.UpdateInfo> PositionErrorViewUpdate;
        public event Action<PositionErrorViewComplete> PositionErrorViewComplete;
        public event Action<SatellitesInViewInfo.SourceType, SatellitesInViewInfo> SatellitesInViewUpdated;

        /// <summary>
        /// Settings for one run, handed to SetRunning and read by Resources.Init and
        /// OnAfterWorkersStart.
        /// </summary>
        public class Config
        {
            /// <summary>
            /// Required; Init throws when it is null. DedicatedColdStartConnection is optional.
            /// </summary>
            public ComPortConnectionParams NmeaConnection;
            public ComPortConnectionParams DedicatedColdStartConnection;
            public IReceiverColdRestartPlugin ReceiverColdRestater;
            /// <summary>
            /// Both patterns go to the receiver's data filters unchanged.
            /// </summary>
            public Regex ReceiverLinesIncludePattern;
            public Regex ReceiverLinesExcludePattern;

            public string GsgConnectionString;
            /// <summary>
            /// Sent to the generator in dB; values above 30 need generator firmware 8.3.1 or later.
            /// </summary>
            public double ExternalAttenuation;

            public ECallConfig TestSuiteConfig;
        }

        public class LogHeader
        {
            // Receiver                               
            public string GsgIdn;
            public string ComPort;
            public string ComPortSettings;

            // Static
            public string StudioViewVersion;
            public string AdditionalInfo;
        }

        /// <summary>
        /// Tracks the config of the active run and turns start/stop requests into working-mode
        /// changes of the worker group.
        /// </summary>
        private class WorkersSession
        {
            private Config currentConfig;
            private readonly BackgroundComponentAwaiter workersGroup;

            public Config Config { get { return this.currentConfig; } }

            public WorkersSession(BackgroundComponentAwaiter workersGroup)
            {
                this.workersGroup = workersGroup;
            }

            /// <summary>
            /// Null stops and non-null starts; each acts only when it changes state, otherwise null
            /// is returned. Example: a second call with a config while running returns null and
            /// keeps the first config.
            /// </summary>
            public BackgroundWorker SetRunning(Config config)
            {
                if (config == null)
                {
                    if (this.workersGroup.IsWorking)
                    {
                        // The stored config is cleared before the asynchronous stop is requested.
                        this.currentConfig = null;
                        return this.workersGroup.SetWorkingModeAsync(false, null);
                    }
                }
                else
                {
                    if (!this.workersGroup.IsWorking)
                    {
                        // Stored before the start is requested so OnBeforeStart and
                        // OnAfterWorkersStart can read it through Config.
                        this.currentConfig = config;
                        return this.workersGroup.SetWorkingModeAsync(
                            enabled: true,
                            userObject: config);
                    }
                }

                return null;
            }

            public bool IsWorking { get { return this.workersGroup.IsWorking; } }
        }

        /// <summary>
        /// Opens and owns the hardware used during a run and exposes the receiver and generator
        /// interface to the scenario runner.
        /// </summary>
        private class Resources : IGsgEquipmentProvider
        {
            private System.IO.Ports.SerialPort nmeaPort = null;
            private System.IO.Ports.SerialPort dedicatedColdStartPort = null;
            private IGsgInterface gsg = null;
            private IReceiver receiver = null;
            private string gsgIdn = null;
            private string serialPortInfo = null;

            public GsgEmulator GsgEmulator { get { return null; } }
            public string GsgIdn { get { return this.gsgIdn; } }
            public string SerialPortName { get { return nmeaPort != null ? nmeaPort.PortName : null; } }
            public string SerialPortSettings { get { return this.serialPortInfo; } }

            /// <summary>
            /// Order matters: the NMEA port is opened and the receiver built before the generator
            /// is connected and checked; a throw at any step leaves partial state that
            /// OnBeforeStart releases with Cleanup.
            /// </summary>
            public void Init(Config config)
            {
                if (config == null)
                    throw new ArgumentNullException("config");

                if (config.NmeaConnection == null)
                    throw new Exception("Invalid receiver configuration: NMEA link is not specified");

                this.nmeaPort = config.NmeaConnection.CreateConfiguredSerialPort();

                this.dedicatedColdStartPort = null;
                if (config.DedicatedColdStartConnection != null)
                    this.dedicatedColdStartPort = config.DedicatedColdStartConnection.CreateConfiguredSerialPort();

                // Captured as text for the log header read in OnBeforeStart.
                this.serialPortInfo = config.NmeaConnection.Settings.SaveToString();

                try
                {
                    this.nmeaPort.Open();
                }
                catch (Exception e)
                {
                    // A failure to open is rethrown as a busy-port exception naming the port, with
                    // the original as inner exception.
                    throw ComPortException.CreateComPortBusyException(this.nmeaPort.PortName, e);
                }

                // The dedicated cold-start port may be null when no such connection is configured.
                var receiver = new GeneralReceiver(this.nmeaPort, this.dedicatedColdStartPort);
                receiver.SetColdRestarter(config.ReceiverColdRestater);
                receiver.SetDataFilters(config.ReceiverLinesIncludePattern, config.ReceiverLinesExcludePattern);

                this.receiver = receiver;

                var gsg = new GsgRealUnit(ConnectionInfo.FormatAddress(config.GsgConnectionString, isSerial: false));
                // Stored before Connect so Cleanup can disconnect even if connecting or a later
                // check throws.
                this.gsg = gsg;

                gsg.Connect(5000);

                // Each standard needs its generator option and a minimum firmware; any failed
                // check throws and aborts the start.
                switch (config.TestSuiteConfig.Standard)
                {
                    case ECallStandard.ECall:
                        gsg.GsgUnit.CheckOpt("ECL", "eCall scenarios");
                        GsgFirmwareVersion.CheckVersionThrowable(
                            gsg.Version.Version,
                            GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(7, 0, 7),
                            "Current unit firmware version doesn't allow to perform eCall compliance tests with StudioView");

                        // Both checks run for Galileo-only with a GPS first fix. Example: firmware
                        // 7.2.0 passes the 7.1.5 check but fails the 8.1.1 one.
                        if (config.TestSuiteConfig.StaticTestsConfig.GalileoOnlyEnabled &&
                            config.TestSuiteConfig.StaticTestsConfig.Overrides.FirstFixWithGpsRequired)
                        {
                            GsgFirmwareVersion.CheckVersionThrowable(
                                gsg.Version.Version,
                                GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(7, 1, 5),
                                "Current unit firmware version doesn't support Galileo scenario with first fix by GPS");

                            GsgFirmwareVersion.CheckVersionThrowable(
                                gsg.Version.Version,
                                GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(8, 1, 1),
                                "This version of StudioView requires more modern firmware to run Galileo scenario with first fix by GPS");
                        }

                        break;

                    case ECallStandard.UNR114:
                        gsg.GsgUnit.CheckOpt("UNR", "UN R-144 scenarios");
                        GsgFirmwareVersion.CheckVersionThrowable(
                            gsg.Version.Version,
                            GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(7, 2, 5),
                            "Current unit firmware version doesn't allow to perform UN R-114 tests");

                        // For this standard the 8.1.1 check covers Galileo-only and GLONASS-only
                        // runs alike when a GPS first fix is required.
                        if ((config.TestSuiteConfig.StaticTestsConfig.GalileoOnlyEnabled ||
                             config.TestSuiteConfig.StaticTestsConfig.GlonassOnlyEnabled) && 
                             config.TestSuiteConfig.StaticTestsConfig.Overrides.FirstFixWithGpsRequired)
                        {
                            GsgFirmwareVersion.CheckVersionThrowable(
                                gsg.Version.Version,
                                GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(8, 1, 1),
                                "This version of StudioView requires more modern firmware to run Galileo or GLONASS scenario with first fix by GPS");
                        }
                        break;

                    default:
                        // Any standard without a case here stops the start with an exception.
                        throw new ECallStandardNotImplementedException(config.TestSuiteConfig.Standard);
                }


                this.gsgIdn = gsg.Version.IdnResult;

                // With this feature the unit's status is cleared and the thread blocks one second;
                // otherwise a stopped scenario state is requested.
                if (gsg.Features.SafeClsRstOnScenarioStart)
                {
                    gsg.GsgUnit.WriteCommand("*CLS");
                    System.Threading.Thread.Sleep(1000);
                }
                else
                {
                    gsg.RequestScenarioState(GsgUnit.State.ScenarioStopped, false, true);
                }

                var features = new GsgFeatures(gsg.GsgUnit.FirmwareVersion);

                // Example: 35 dB on firmware 8.2.0 throws here before any attenuation is sent.
                if (config.ExternalAttenuation > 30.0)
                {
                    GsgFirmwareVersion.CheckVersionThrowable(
                        gsg.Version.Version,
                        GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(8, 3, 1),
                        "This version of StudioView requires more modern firmware to be able to set external attenuation higher than 30 dB");
                }

                // DblConverter formats the value for the command text.
                gsg.GsgUnit.WriteCommand(string.Format("sour:extatt {0}", DblConverter.ToString(config.ExternalAttenuation)));
                this.gsg.SetNoiseGenerationEnabled(false);
            }

            /// <summary>
            /// Each resource is released only if present and its disposal errors are swallowed, so
            /// this works after a partial Init and when called twice.
            /// </summary>
            public void Cleanup()
            {
                if (this.receiver != null)
                {
                    this.receiver = null;
                }

                if (this.nmeaPort != null)
                {
                    try { this.nmeaPort.Dispose(); }
                    catch { }
                    this.nmeaPort = null;
                }

                if (this.dedicatedColdStartPort != null)
                {
                    try { this.dedicatedColdStartPort.Dispose(); }
                    catch { }
                    this.dedicatedColdStartPort = null;
                }

                if (this.gsg != null)
                {
                    try { this.gsg.Disconnect(); }
                    catch { }
                    this.gsg = null;
                }

                this.gsgIdn = null;
                this.serialPortInfo = null;
            }

            public IReceiver Receiver
            {
                get { return this.receiver; }
            }

            public IGsgInterface Gsg
            {
                get { return this.gsg; }
            }
        }

        /// <summary>
        /// Thread-safe list of errors from all components for the current run.
        /// </summary>
        private class ErrorsAccumulator
        {
            private readonly IList<Exception> exceptionList = new List<Exception>();

            public event Action FirstError;

            /// <summary>
            /// The list and its count are checked under one lock, so FirstError fires only for the
            /// first error after Reset, even when both workers report at once. Example: errors A
            /// then B give one FirstError, and Errors returns both.
            /// </summary>
            public void OnError(Exception e)
            {
                lock (this.exceptionList)
                {
                    this.exceptionList.Add(e);
                    if (this.exceptionList.Count == 1 && this.FirstError != null)
                        this.FirstError();
                }
            }

            /// <summary>
            /// Returns a copy, so callers can enumerate it while workers keep adding.
            /// </summary>
            public IList<Exception> Errors
            {
                get
                {
                    lock (this.exceptionList)
                        return new List<Exception>(this.exceptionList);
                }
            }

            /// <summary>
            /// Called at the start of each run so FirstError can fire again.
            /// </summary>
            public void Reset()
            {
                lock (this.exceptionList)
                    this.exceptionList.Clear();
            }
        }

        /// <summary>
        /// Returns the worker running the asynchronous start or stop, or null when the request
        /// matched the current state.
        /// </summary>
        public BackgroundWorker SetRunning(Config config)
        {
            return this.session.SetRunning(config);
        }

        public bool IsRunning()
        {
            return this.session.IsWorking;
        }
        
        /// <summary>
        /// Completes a cold restart the GUI was asked for through ReceiverManualColdRestartRequest.
        /// </summary>
        public void OnReceiverManualRestartCompleted()
        {
            this.receiverController.OnExternalColdRestartCompleted();
        }
        
        public IList<Exception> GetExceptionsList()
        {
            return this.errorsAccumulator.Errors;
        }

        /// <summary>
        /// Runs before the workers start: errors from the previous run are dropped, then the
        /// hardware is opened for the new config.
        /// </summary>
        private void OnBeforeStart(object obj)
        {
            this.errorsAccumulator.Reset();

            try
            {
                this.hwResources.Init(this.session.Config);

                if (this.LogHeaderNotification != null)
                {
                    var info = new LogHeader();
                    info.GsgIdn = this.hwResources.GsgIdn;
                    info.ComPort = this.hwResources.SerialPortName;
                    info.ComPortSettings = this.hwResources.SerialPortSettings;
                    // AdditionalInfo carries the attenuation; the GUI fills nothing else here.
                    info.AdditionalInfo = string.Format("External attenuation: {0} dB", this.session.Config.ExternalAttenuation);
                    this.LogHeaderNotification(info);
                }
            }
            catch (Exception)
            {
                // On any failure the partial hardware is released and the exception rethrown so
                // the start fails.
                this.hwResources.Cleanup();
                throw;
            }
        }

        /// <summary>
        /// By now Init has succeeded, so the receiver exists; it is handed over before the eCall
        /// controller is activated with the suite config.
        /// </summary>
        private void OnAfterWorkersStart(object obj)
        {
            this.receiverController.SetReceiver(hwResources.Receiver);
            this.eCallController.SetActive(
                this.session.Config.TestSuiteConfig);
        }

        /// <summary>
        /// The eCall controller is deactivated while the workers are still running.
        /// </summary>
        private void OnBeforeStop(object obj)
        {
            this.eCallController.SetActive(null);
        }

        /// <summary>
        /// Hardware is released only after the workers have stopped, so components no longer use
        /// the ports or the generator.
        /// </summary>
        private void OnAfterStop(object userObj)
        {
            this.hwResources.Cleanup();
        }
    }
}
