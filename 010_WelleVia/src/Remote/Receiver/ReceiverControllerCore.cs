/*
 * Runs a satellite-navigation receiver through a three-state machine (Standby, ColdRestarting,
 * Working) driven by Executor2, which the host advances by calling Process. Public calls only post
 * executor events. In Working, each pass with no pending event reads NMEA lines, records them if a
 * session is set up, and feeds them to the tracker collection, whose monitors call back here with
 * messages, positions, fix quality, time jumps and satellite info. Those callbacks are stamped
 * with currentEpochTimeStamp, set at the start of the pass. Fix and connectivity changes are
 * queued into the nested notifier, which folds them into one PositionFixInfo and publishes on
 * change.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.StateMachine;
using static TalriTiaAppUtilities.StateMachine.EventFunc;
using TalriTiaAppUtilities.Time;
using TortaNia.BaseTypes;
using TortaNia.Formats.Nmea;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Services.Messages;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Recorder;

namespace WelleVia.Remote.Receiver {
  /// <summary>
  /// Public methods only post events, so their effect depends on the current state: ColdRestart,
  /// for example, is mapped to a transition only in Working's group.
  /// </summary>
  public class ReceiverControllerCore : IProcessable {

    // inputs
    private IReceiver receiver;
    // working & config
    private readonly Executor2 executor;
    /// <summary>
    /// Standby is the initial state; Working polls the receiver; ColdRestarting waits for a restart
    /// to complete.
    /// </summary>
    private readonly ExecutorSimpleState stateStandby;
    private readonly ExecutorSimpleState stateWorking;
    private readonly ExecutorSimpleState stateColdRestarting;

    /// <summary>
    /// Each event is matched only in the state groups that list it in the constructor; the
    /// signal-generation and fix-tracking events are listed under Working alone.
    /// </summary>
    private readonly ExecutorEvent eventActivate;
    private readonly ExecutorEvent eventDisactivate;
    private readonly ExecutorEvent eventExternalColdRestartComplete;
    private readonly ExecutorEvent eventColdRestartRequest;
    private readonly ExecutorEvent eventSignalGenerationStarted;
    private readonly ExecutorEvent eventSignalGenerationStopped;
    private readonly ExecutorEvent eventFixStatusTrackingEnabled;
    private readonly ExecutorEvent eventFixStatusTrackingDisabled;

    /// <summary>
    /// Holds the settings given to SetActive; the StateChanged handler latches it whenever the
    /// machine is outside Standby.
    /// </summary>
    private readonly ValueLatch<ReceiverControllerSettings> settingsLatch;
    private readonly DataRecordingSession nmeaRecordingSession;
    private readonly RawRecordingSession rawRecordingSession;
    /// <summary>
    /// Throttles how often the scenario's GPS time is pushed to pvtAndFixNotificator;
    /// re-initialised on activation and whenever signal generation becomes active.
    /// </summary>
    private readonly TimeIntervalTracker refTimeUpdateTimer;

    /// <summary>
    /// Length of each NMEA collection fed to the cold-start failure detector, once before and once
    /// after a restart.
    /// </summary>
    private readonly TimeSpan coldStartFailDetectorFeedingInterval;
    private readonly NmeaMsgParser parser;
    private readonly PvtAndFixNotificator pvtAndFixNotificator;
    private readonly NmeaMessagesMonitor messagesMonitor;
    private readonly NmeaSatellitesMonitor satellitesMonitor;
    private readonly NmeaTrackersCollection nmeaTrackers;

    // state data
    private bool firstColdStartMade;
    /// <summary>
    /// Rebuilt on entering Working; UndersamplingEvents is emptied at the start of every poll and
    /// refilled while that poll's lines are fed, so each published snapshot carries only that
    /// poll's undersampling events.
    /// </summary>
    private NmeaMessagesInfo nmeaMessagesInfo;
    /// <summary>
    /// Set at the start of every Working poll, before lines are fed, so every tracker callback
    /// raised during the feed is stamped with the same poll time.
    /// </summary>
    private DateTime currentEpochTimeStamp;

    // outputs
    private readonly FixStatusAndConnectionInfoNotifier fixStatusAndConnectionNotifier = new FixStatusAndConnectionInfoNotifier();

    // outputs
    public event Action<PositionFixInfo> PositionFixStatusUpdated {
      // Forwards subscriptions straight to the nested notifier, which owns the actual event.
      add => fixStatusAndConnectionNotifier.PositionFixStatusUpdated += value;
      remove => fixStatusAndConnectionNotifier.PositionFixStatusUpdated -= value;
    }

    public event Action<NmeaMessagesInfo> NmeaMessagesInfoUpdated;
    public event Action<ReceiverTimeJumpInfo> ReceiverTimeJumpedBack;
    public event Action<ReceiverGpsEraCorrectionInfo> ReceiverGpsEraCorrectionApplied;
    public event Action ColdStartProbablyFailed;
    public event Action<bool> RunningStatusChanged;
    /// <summary>
    /// Also raised with null by the nested notifier when the connection is lost or the fix turns
    /// invalid.
    /// </summary>
    public event Action<GisNmeaPoint> PositionUpdated;
    public event Action<Exception> ErrorHappened;
    /// <summary>
    /// Raised when the receiver cannot cold-restart itself; the machine then stays in
    /// ColdRestarting until OnExternalColdRestartCompleted posts the completion event.
    /// </summary>
    public event Action<IReceiver> ExternalColdRestartRequested;
    public event Action ColdRestarted;
    public event Action<SatellitesInViewInfo> SatellitesInViewUpdated;

    // working members
    private readonly ColdStartFailureHeuristicDetector coldStartFailDetector = new ColdStartFailureHeuristicDetector();

    /// <summary>
    /// Wires everything once: states, transitions, the exception route, the StateChanged hook and
    /// tracker callbacks. The given time provider, reached later through executor.TimeProvider, is
    /// the one clock behind every timestamp in the class.
    /// </summary>
    public ReceiverControllerCore(ITimeProvider timeProvider) {
      stateStandby = new ExecutorSimpleState("Standby");
      stateWorking = new ExecutorSimpleState("Working");
      stateColdRestarting = new ExecutorSimpleState("ColdRestarting");
      eventActivate = new ExecutorEvent("Activate");
      eventDisactivate = new ExecutorEvent("eventDisactivate");
      eventExternalColdRestartComplete = new ExecutorEvent("eventExternalColdRestartComplete");
      eventColdRestartRequest = new ExecutorEvent("eventColdRestartRequest");
      eventSignalGenerationStarted = new ExecutorEvent("eventSignalGenerationStarted");
      eventSignalGenerationStopped = new ExecutorEvent("eventSignalGenerationStopped");
      eventFixStatusTrackingEnabled = new ExecutorEvent("eventFixStatusTrackingEnabled");
      eventFixStatusTrackingDisabled = new ExecutorEvent("eventFixStatusTrackingDisabled");
      settingsLatch = new ValueLatch<ReceiverControllerSettings>(default(ReceiverControllerSettings));
      nmeaRecordingSession = new DataRecordingSession();
      rawRecordingSession = new RawRecordingSession();
      refTimeUpdateTimer = new TimeIntervalTracker(10);

      // Days, hours, minutes, seconds, milliseconds: 1 s plus 500 ms, i.e. 1.5 s.
      coldStartFailDetectorFeedingInterval = new TimeSpan(0, 0, 0, 1, 500);
      // Checksums are verified and incomplete sentences are not skipped; the tracker collection is
      // built over this parser.
      parser = new NmeaMsgParser(NmeaMsgParser.NoMessages) { CheckCrc = true, SkipIncomplete = false };
      pvtAndFixNotificator = new PvtAndFixNotificator();
      messagesMonitor = new NmeaMessagesMonitor();
      satellitesMonitor = new NmeaSatellitesMonitor();

      executor = new Executor2("ReceiverSM", stateStandby, timeProvider);

      // Standby reacts only to Activate; OnActivate picks the next state from the settings.
      stateStandby.OnEvent += Group(
        eventActivate.IfEventIs().Then(OnActivate)
      );

      // Entering ColdRestarting runs the restart request at once; a returned stateWorking moves
      // on, while null leaves the machine waiting for eventExternalColdRestartComplete.
      stateColdRestarting.OnEnter += SendColdRestartRequest;
      stateColdRestarting.OnEvent += Group(
        eventExternalColdRestartComplete.IfEventIs().Then(ProcessExternalColdRestartCompletedEvent),
        eventDisactivate.IfEventIs().Then(OnDisactivate)
      );

      // OnStarted resets per-session tracking; returning null means entering Working causes no
      // further transition.
      stateWorking.OnEnter += () => {
        OnStarted();
        return null;
      };
      // IfNullEvent makes OnRunningWait the per-step poll whenever no event is pending, so reading
      // NMEA happens only in Working.
      stateWorking.OnEvent += Group(
        eventDisactivate.IfEventIs().Then(OnDisactivate),
        eventColdRestartRequest.IfEventIs().Then(stateColdRestarting),
        eventSignalGenerationStarted.IfEventIs().ThenDo(() => ProcessSignalGenerationStartEvent()),
        eventSignalGenerationStopped.IfEventIs().ThenDo(() => ProcessSignalGenerationStopEvent()),
        eventFixStatusTrackingEnabled.IfEventIs().ThenDo(() => OnSetFixStatusNotificationsEnabledEvent(true)),
        eventFixStatusTrackingDisabled.IfEventIs().ThenDo(() => OnSetFixStatusNotificationsEnabledEvent(false)),
        IfNullEvent().Then(OnRunningWait)
      );

      // An exception in ColdRestarting or Working is reported and the machine falls back to
      // Standby.
      stateColdRestarting.OnException = stateWorking.OnException = OnError;

      // Runs on every transition: the settings latch and the RunningStatusChanged event both
      // follow whether the new state is anything other than Standby.
      executor.StateChanged += (state) => {
        bool @as = IsActive();
        settingsLatch.SetLatched(@as);
        NotifyRunningStatusChanged(@as);
      };

      // The tracker collection feeds parsed sentences to all three monitors, which report through
      // the handlers registered below.
      nmeaTrackers = new NmeaTrackersCollection(parser);
      nmeaTrackers.Add(pvtAndFixNotificator, messagesMonitor, satellitesMonitor);

      // These lambdas read the currentEpochTimeStamp field when they fire, so they receive the
      // time of the poll that fed the lines.
      messagesMonitor.MessageReceived += (msgIdSet) => {
        OnNmeaMessageReceived(currentEpochTimeStamp, msgIdSet);
      };
      pvtAndFixNotificator.PositionNotification += (info) => {
        OnPositionNotification(currentEpochTimeStamp, info);
      };
      pvtAndFixNotificator.FixNotification += (info, rmcValidity, nmeaTime) => {
        OnFixStatusNotification(currentEpochTimeStamp, info, rmcValidity, nmeaTime);
      };
      pvtAndFixNotificator.TimeJumpedBack += (timeJumpInfo) => {
        OnReceiverTimeJumpedBack(currentEpochTimeStamp, timeJumpInfo);
      };
      pvtAndFixNotificator.GpsEraCorrectionApplied += (correctionInfo) => {
        OnReceiverGpsEraCorrection(currentEpochTimeStamp, correctionInfo);
      };

      messagesMonitor.UndersamplingOccured += OnNmeaMessageUndersampled;
      satellitesMonitor.SatelliteInfoReceived += OnSatellitesInfoReceived;

      // Null positions cleared by the notifier reach PositionUpdated subscribers through this
      // link.
      fixStatusAndConnectionNotifier.PositionUpdatedLegacy += NotifyPosition;
    }

    /// <summary>
    /// Working and ColdRestarting both count as active.
    /// </summary>
    private bool IsActive() {
      return !(executor.CurrentState == stateStandby);
    }

    public void SetReceiver(IReceiver receiver) {
      this.receiver = receiver;
    }

    /// <summary>
    /// Null settings mean deactivate. A request matching the current mode only re-announces the
    /// status: settings while already active raise RunningStatusChanged(true) and change nothing.
    /// Otherwise settings are stored first, so OnActivate reads them, and the event is posted.
    /// </summary>
    public void SetActive(ReceiverControllerSettings? settingsForActiveMode) {
      if (settingsForActiveMode != null && IsActive()) {
        NotifyRunningStatusChanged(true);
        return;
      }
      if (settingsForActiveMode == null && !IsActive()) {
        NotifyRunningStatusChanged(false);
        return;
      }
      // Settings are assigned only on a Standby-to-active request; new settings while active are
      // ignored by the early return above.
      if (settingsForActiveMode != null) settingsLatch.Value = settingsForActiveMode.Value;
      bool @active = settingsForActiveMode != null;
      executor.ProcessEvent(@active ? eventActivate : eventDisactivate);
    }

    public void ColdRestart() {
      executor.ProcessEvent(eventColdRestartRequest);
    }

    public void OnExternalColdRestartCompleted() {
      _ = receiver.ColdRestartSupported;
      executor.ProcessEvent(eventExternalColdRestartComplete);
    }

    /// <summary>
    /// Fix tracking is disabled near the end of the scenario before signal start or stop is posted.
    /// While signals are active, the reference time is pushed when refTimeUpdateTimer's interval
    /// has passed; its tracker is re-initialised on the poll where generation just became active.
    /// </summary>
    public void OnScenarioExecutionInfoUpdate(ScenarioExecutionInfoUpdate info) {
      if (info.AtAlmostFinishedTimePoint) {
        executor.ProcessEvent(eventFixStatusTrackingDisabled);
      }
      if (info.SignalGenerationIsActiveChanged) {
        executor.ProcessEvent(info.SignalGenerationIsActive ? eventSignalGenerationStarted : eventSignalGenerationStopped);
      }
      if (info.SignalGenerationIsActive) {
        if (info.SignalGenerationIsActiveChanged) {
          refTimeUpdateTimer.Init(null);
        }
        if (refTimeUpdateTimer.CheckInterval(executor.TimeProvider.Time)) {
          pvtAndFixNotificator.SetReferenceTime(info.TimeGps.ScenarioDateTime);
        }
      }
    }

    public void SetNmeaDataRecording(ReceiverDataRecordingSettings recordingSettings) {
      SetDataRecording(recordingSettings);
    }

    /// <summary>
    /// Null settings give both sessions a null path; OnDisactivate relies on this.
    /// </summary>
    private void SetDataRecording(ReceiverDataRecordingSettings recordingSettings) {
      string filePath = recordingSettings?.NmeaLogPath;
      nmeaRecordingSession.SetupDataRecording(filePath);
      filePath = recordingSettings?.RawLogPath;
      rawRecordingSession.SetupDataRecording(filePath);
    }

    /// <summary>
    /// Clears the cold-start flag and resets the notifier and reference-time timer so a new session
    /// starts from fresh state.
    /// </summary>
    private IExecutorState OnActivate() {
      firstColdStartMade = false;
      fixStatusAndConnectionNotifier.Reset(executor.TimeProvider.Time);
      refTimeUpdateTimer.Init(null);
      // With NoAutoColdRestart set, activation goes straight to Working; otherwise every
      // activation passes through a cold restart first.
      if (settingsLatch.Value.NoAutoColdRestart) return stateWorking;
      return stateColdRestarting;
    }

    private IExecutorState OnDisactivate() {
      SetDataRecording(null);
      return stateStandby;
    }

    private IExecutorState ProcessExternalColdRestartCompletedEvent() {
      OnColdRestartCompleted();
      return stateWorking;
    }

    /// <summary>
    /// The receiver writes raw data into the raw session's stream itself; the NMEA session gets the
    /// joined lines only when some were read and the session is active.
    /// </summary>
    private IList<string> DoReadNmea() {
      IList<string> nmea = receiver.ReadNmea(rawRecordingSession.BaseStream);
      if (nmea != null && nmea.Count > 0) {
        if (nmeaRecordingSession.IsActive()) {
          nmeaRecordingSession.Write(NmeaLinesExtractor.JoinNmeaStrings(nmea));
        }
      }
      return nmea;
    }

    /// <summary>
    /// Without an interval this is one read and may return null. With one it keeps reading every 50
    /// ms until the elapsed time reaches the interval, gathering all lines; for 1.5 s that is
    /// roughly 30 reads, and it never returns null.
    /// </summary>
    private IList<string> ReadNmea(TimeSpan? interval = null) {
      if (interval == null) return DoReadNmea();
      TimeSpan polling = TimeSpan.FromMilliseconds(50);
      var timeTracker = new ElapsedTimeTracker();
      var lst = new List<string>();
      while (timeTracker.GetElapsed(executor.TimeProvider.Time) < interval.Value) {
        IList<string> nmea = DoReadNmea();
        if (nmea != null) lst.AddRange(nmea);
        Thread.Sleep(polling);
      }
      return lst;
    }

    /// <summary>
    /// Reads and throws the lines away; they are still written to any active recording by
    /// DoReadNmea.
    /// </summary>
    private void ReceiverPullOutData(TimeSpan? duration = null) {
      ReadNmea(duration);
    }

    /// <summary>
    /// Gathers 1.5 s of pre-restart NMEA as the detector's Modem stage, drains whatever is left,
    /// then restarts. A receiver that supports cold restart is restarted here and the machine goes
    /// to Working; otherwise the host is asked to do it.
    /// </summary>
    private IExecutorState SendColdRestartRequest() {
      coldStartFailDetector.Reset();
      ColdStartFailureHeuristicDetector.Stage stage = ColdStartFailureHeuristicDetector.Stage.Modem;
      coldStartFailDetector.Feed(stage, ReadNmea(coldStartFailDetectorFeedingInterval));
      ReceiverPullOutData();
      if (receiver.ColdRestartSupported) {
        receiver.ColdRestart();
        OnColdRestartCompleted();
        return stateWorking;
      }
      NotifyExternalColdRestartRequest();
      return null;
    }

    /// <summary>
    /// Shared completion path for internal and external restarts: discards 2 s of output, feeds the
    /// next 1.5 s to the detector as the NoModem stage, and checks both stages together.
    /// </summary>
    private void OnColdRestartCompleted() {
      // Once set, OnRunningWait processes NMEA even when IgnoreNmeaBeforeColdStart is on.
      firstColdStartMade = true;
      ReceiverPullOutData(TimeSpan.FromMilliseconds(2000));
      ColdStartFailureHeuristicDetector.Stage stage = ColdStartFailureHeuristicDetector.Stage.NoModem;
      coldStartFailDetector.Feed(stage, ReadNmea(coldStartFailDetectorFeedingInterval));
      if (coldStartFailDetector.CheckColdStartFailure()) {
        ColdStartProbablyFailed?.Invoke();
      }
      NotifyColdRestarted();
      // The notifier is reset after the restart so the time to first fix is measured from this
      // point, and the next first fix is flagged IsFirstSolution.
      fixStatusAndConnectionNotifier.Reset(executor.TimeProvider.Time);
      fixStatusAndConnectionNotifier.SetWaitingForFirstPositionFix(true);
    }

    /// <summary>
    /// Called on each entry to Working: clears tracker state and the message statistics, then
    /// forces a fix-status publish so subscribers get the reset state even with empty queues.
    /// </summary>
    private void OnStarted() {
      DateTime now = executor.TimeProvider.Time;
      nmeaTrackers.Reset();
      nmeaMessagesInfo = new NmeaMessagesInfo {
        Statistics = new ImmutableDict<NmeaMsgId, NmeaMessagesMonitor.MessageStatistics>(),
        UndersamplingEvents = new ImmutableDict<NmeaMsgId, ImmutableList<NmeaMessagesMonitor.UndersamplingInfo>>()
      };
      fixStatusAndConnectionNotifier.Nofity(true, now);
    }

    /// <summary>
    /// Tracker state is reset so stale data from before the signal started is not carried over;
    /// solution-availability timing restarts here.
    /// </summary>
    private void ProcessSignalGenerationStartEvent() {
      nmeaTrackers.Reset();
      fixStatusAndConnectionNotifier.OnSignalGenerationStarted(executor.TimeProvider.Time);
    }
    /// <summary>
    /// Starts the notifier's bypass window, during which fix-quality updates are held back.
    /// </summary>
    private void ProcessSignalGenerationStopEvent() {
      fixStatusAndConnectionNotifier.OnSignalGenerationStopped(executor.TimeProvider.Time);
    }

    private void OnSetFixStatusNotificationsEnabledEvent(bool enabled) {
      fixStatusAndConnectionNotifier.SetFixStatusNotificationsDisabled(!enabled);
    }

    /// <summary>
    /// One Working poll. Example: with IgnoreNmeaBeforeColdStart set and NoAutoColdRestart skipping
    /// the restart, firstColdStartMade stays false and every poll only refreshes the timestamp and
    /// clears undersampling events; nothing is read or published.
    /// </summary>
    private IExecutorState OnRunningWait() {
      currentEpochTimeStamp = executor.TimeProvider.Time;
      nmeaMessagesInfo.UndersamplingEvents = ImmutableDict<NmeaMsgId, ImmutableList<NmeaMessagesMonitor.UndersamplingInfo>>.Empty;
      if (!settingsLatch.Value.IgnoreNmeaBeforeColdStart || firstColdStartMade) {
        IList<string> lines = ReadNmea();
        if (lines != null) {
          nmeaTrackers.FeedNmeaSentences(lines);
        }
        // Queued after the feed, so message callbacks from this poll have already re-armed the
        // connectivity-loss timer when the check is applied.
        fixStatusAndConnectionNotifier.PushConnectionCheckRequest(currentEpochTimeStamp);
        fixStatusAndConnectionNotifier.Nofity(false, currentEpochTimeStamp);
        UpdateNmeaMessagesStatistics(currentEpochTimeStamp, messagesMonitor.GetStatistics());
        NotifyNmeaMessagesInfo(nmeaMessagesInfo);
      }
      return null;
    }

    /// <summary>
    /// Replaces the statistics with an immutable snapshot of the monitor's dictionary and stamps it
    /// with the poll time.
    /// </summary>
    private void UpdateNmeaMessagesStatistics(DateTime currentTime, Dictionary<NmeaMsgId, NmeaMessagesMonitor.MessageStatistics> stats) {
      nmeaMessagesInfo.UpdateMonotonicTime = currentTime;
      nmeaMessagesInfo.Statistics = new ImmutableDict<NmeaMsgId, NmeaMessagesMonitor.MessageStatistics>(stats);
    }

    private void OnFixStatusNotification(DateTime currentTime, FixQuality fixQuality, bool rmcValidity, NmeaDateTime nmeaDateTime) {
      fixStatusAndConnectionNotifier.PushFixStatusCheckRequest(currentTime, fixQuality, rmcValidity, nmeaDateTime);
    }

    /// <summary>
    /// Any received message re-arms the connectivity-loss timer; only its arrival time is used.
    /// </summary>
    private void OnNmeaMessageReceived(DateTime currentEpochTimeStamp, NmeaMsgId nmeaMsgId) {
      fixStatusAndConnectionNotifier.OnConnectionPresent(currentEpochTimeStamp);
    }

    /// <summary>
    /// Appends to the per-message list, creating it on the first event for that id; the list is
    /// emptied at the next poll.
    /// </summary>
    private void OnNmeaMessageUndersampled(NmeaMsgId msgId, NmeaMessagesMonitor.UndersamplingInfo info) {
      // save undersampling status
      ImmutableList<NmeaMessagesMonitor.UndersamplingInfo> v = nmeaMessagesInfo.UndersamplingEvents.ContainsKey(msgId)
        ? nmeaMessagesInfo.UndersamplingEvents[msgId]
        : ImmutableList<NmeaMessagesMonitor.UndersamplingInfo>.Empty;
      v = v.Add(info);
      nmeaMessagesInfo.UndersamplingEvents = nmeaMessagesInfo.UndersamplingEvents.SetItem(msgId, v);
    }

    private void OnSatellitesInfoReceived(SatellitesInViewInfo obj) {
      SatellitesInViewUpdated?.Invoke(obj);
    }

    private void OnReceiverTimeJumpedBack(DateTime currentEpochTimeStamp, NmeaTimeTracker.TimeJumpInfo timeJumpInfo) {
      NotifyReceiverTimeJumpBack(currentEpochTimeStamp, timeJumpInfo);
    }

    private void OnReceiverGpsEraCorrection(DateTime currentEpochTimeStamp, GpsEraDateTimeCorrector.CorrectionInfo correctionInfo) {
      NotifyReceiverGpsEraCorrection(currentEpochTimeStamp, correctionInfo);
    }

    private void OnPositionNotification(DateTime currentTime, GisNmeaPoint position) {
      NotifyPosition(position);
    }

    /// <summary>
    /// Returning Standby leaves the active states; the StateChanged handler then unlatches settings
    /// and reports not running.
    /// </summary>
    private IExecutorState OnError(Exception error) {
      NotifyErrorHappened(error);
      return stateStandby;
    }

    private void NotifyRunningStatusChanged(Boolean running) {
      RunningStatusChanged?.Invoke(running);
    }

    private void NotifyErrorHappened(Exception error) {
      ErrorHappened?.Invoke(error);
    }

    private void NotifyExternalColdRestartRequest() {
      ExternalColdRestartRequested?.Invoke(receiver);
    }

    private void NotifyColdRestarted() {
      ColdRestarted?.Invoke();
    }

    private void NotifyPosition(GisNmeaPoint position) {
      PositionUpdated?.Invoke(position);
    }

    private void NotifyNmeaMessagesInfo(NmeaMessagesInfo info) {
      NmeaMessagesInfoUpdated?.Invoke(info);
    }

    private void NotifyReceiverTimeJumpBack(DateTime currentEpochDateTime, NmeaTimeTracker.TimeJumpInfo info) {
      ReceiverTimeJumpedBack?.Invoke(new ReceiverTimeJumpInfo {
        MonotonicTimestamp = currentEpochDateTime,
        TimeJump =  info
      });
    }

    private void NotifyReceiverGpsEraCorrection(DateTime currentEpochDateTime, GpsEraDateTimeCorrector.CorrectionInfo correctionInfo) {
      ReceiverGpsEraCorrectionApplied?.Invoke(new ReceiverGpsEraCorrectionInfo {MonotonicTimestamp = currentEpochTimeStamp,
         Info = correctionInfo});
    }

    // IProcessable
    public TimeSpan ProcessPeriod { get { return TimeSpan.FromSeconds(0.5); }}
    /// <summary>
    /// Each call advances the executor one step; ProcessPeriod asks for a call every 0.5 s.
    /// </summary>
    public void Process() {
      executor.Process();
    }
    public void InitProcessible() { }
    public void CleanupProcessible() { }

    /// <summary>
    /// Collects fix-quality and connectivity observations in two queues and, on Nofity, applies
    /// them in order to one PositionFixInfo, raising PositionFixStatusUpdated when it changes or a
    /// publish is forced.
    /// </summary>
    private class FixStatusAndConnectionInfoNotifier {
      public event Action<PositionFixInfo> PositionFixStatusUpdated;
      public event Action<GisNmeaPoint> PositionUpdatedLegacy;

      /// <summary>
      /// Snapshot from the last publish, compared against positionFixInfo to detect changes and
      /// transitions.
      /// </summary>
      private PositionFixInfo prevFixInfo;
      private PositionFixInfo positionFixInfo;
      /// <summary>
      /// Fix entries wait here while fix-quality tracking is disabled; connection entries are never
      /// held back.
      /// </summary>
      private readonly Queue<FixStatusInfo> fixStatusQueue = new Queue<FixStatusInfo>();
      private readonly Queue<ConnectionInfo> connectionStatusQueue = new Queue<ConnectionInfo>();
      /// <summary>
      /// Re-armed on every received message; connection counts as lost once its interval (2) has
      /// passed since the last arm.
      /// </summary>
      private readonly TimeIntervalTracker connectivityLossTimer = new TimeIntervalTracker(2);
      private readonly ElapsedTimeTracker connectionStatusUnchangedTimer = new ElapsedTimeTracker();
      private readonly ElapsedTimeTracker solutionAvailabilityUnchangedTimer = new ElapsedTimeTracker();
      /// <summary>
      /// Armed when signal generation stops; fix-quality tracking stays off until its interval (3)
      /// passes.
      /// </summary>
      private readonly TimeIntervalTracker fixQualityNotificationsBypassTimer = new TimeIntervalTracker(3);
      /// <summary>
      /// Set after a cold restart and cleared by the first valid fix that follows, which alone gets
      /// IsFirstSolution.
      /// </summary>
      private bool waitingForFirstPositionFix;
      private bool fixStatusNotificationsDisabledByRequest;

      public FixStatusAndConnectionInfoNotifier() {
      }

      /// <summary>
      /// Clears queues, state and flags; the availability, connection and connectivity timers
      /// restart at now, while the bypass timer is re-initialised with null.
      /// </summary>
      public void Reset(DateTime now) {
        fixStatusQueue.Clear();
        connectionStatusQueue.Clear();
        prevFixInfo = new PositionFixInfo();
        positionFixInfo = new PositionFixInfo();
        waitingForFirstPositionFix = false;
        fixStatusNotificationsDisabledByRequest = false;
        fixQualityNotificationsBypassTimer.Init(null);
        solutionAvailabilityUnchangedTimer.Init(now);
        connectionStatusUnchangedTimer.Init(now);
        connectivityLossTimer.Init(now);
      }

      /// <summary>
      /// While tracking is disabled the queue is cleared before each enqueue, so at most the newest
      /// entry waits and is the only one applied when tracking resumes.
      /// </summary>
      public void PushFixStatusCheckRequest(DateTime currentMonotonicTime, FixQuality fixQuality, bool rmcValidity, NmeaDateTime nmeaDateTime) {
        if (IsFixQualityTrackingDisabled(currentMonotonicTime)) {
          fixStatusQueue.Clear();
        }
        var info = new FixStatusInfo(currentMonotonicTime, fixQuality, rmcValidity, nmeaDateTime);
        fixStatusQueue.Enqueue(info);
      }

      public void PushConnectionCheckRequest(DateTime currentEpochTimeStamp) {
        connectionStatusQueue.Enqueue(new ConnectionInfo(currentEpochTimeStamp));
      }

      public void SetWaitingForFirstPositionFix(bool waitingForFirstPositionFix) {
        this.waitingForFirstPositionFix = waitingForFirstPositionFix;
      }

      public void SetFixStatusNotificationsDisabled(bool disabled) {
        fixStatusNotificationsDisabledByRequest = disabled;
      }

      public void OnSignalGenerationStarted(DateTime dateTime) {
        solutionAvailabilityUnchangedTimer.Init(dateTime);
      }

      public void OnSignalGenerationStopped(DateTime currentTime) {
        fixQualityNotificationsBypassTimer.Init(currentTime);
      }

      public void OnConnectionPresent(DateTime dateTime) {
        connectivityLossTimer.Init(dateTime);
      }

      /// <summary>
      /// With both queues empty and force set, the current state is republished as is. Otherwise
      /// each loop pass applies at most one fix and one connection entry and publishes; with force
      /// set every pass publishes, and without force empty queues publish nothing.
      /// </summary>
      public void Nofity(bool force, DateTime currentTime) {
        if (fixStatusQueue.Count == 0 && connectionStatusQueue.Count == 0 && force) {
          NotifyPositionFixInfo(force);
        } else {
          while (ShouldProcessFixStatusQueue(currentTime) || ShouldProcessConnectionStatusQueue()) {
            // Change flags are cleared before each pass so a flag only marks the entry applied in
            // that pass.
            positionFixInfo.Fix.SolutionAvailabilityStatusChangedEvent = false;
            positionFixInfo.Connection.ConnectionStatusChangedEvent = false;
            if (ShouldProcessFixStatusQueue(currentTime)) {
              FixStatusInfo info = fixStatusQueue.Dequeue();
              ApplyFixStatus(info);
            }
            if (ShouldProcessConnectionStatusQueue()) {
              ConnectionInfo info = connectionStatusQueue.Dequeue();
              ApplyConnectionStatus(info);
            }
            NotifyPositionFixInfo(force);
          }
        }
      }

      private bool ShouldProcessFixStatusQueue(DateTime currentTime) {
        return fixStatusQueue.Count > 0 && !IsFixQualityTrackingDisabled(currentTime);
      }

      private bool ShouldProcessConnectionStatusQueue() {
        return connectionStatusQueue.Count > 0;
      }

      /// <summary>
      /// Disabled inside the bypass window after signal stop, or while disabled by request near the
      /// scenario end.
      /// </summary>
      private bool IsFixQualityTrackingDisabled(DateTime currentTime) {
        bool signalGenerationRecentlyStopped = !fixQualityNotificationsBypassTimer.CheckInterval(currentTime, false);
        return signalGenerationRecentlyStopped || fixStatusNotificationsDisabledByRequest;
      }

      /// <summary>
      /// Example: with the previous quality Invalid and a valid one arriving, availability changes
      /// and this is a first fix; TimeToPositionFix becomes the time since the availability timer
      /// was last set (reset, signal start or last change), and the timer restarts here. A later
      /// drop to Invalid restarts the timer without setting a time to fix.
      /// </summary>
      private void ApplyFixStatus(FixStatusInfo info) {
        TimeSpan? timeToPositionFix = null;
        bool posAvailablePrev = positionFixInfo.Fix.FixQuality != FixQuality.Invalid;
        bool posAvailableCurr = info.FixQuality != FixQuality.Invalid;
        bool posAvailableChanged = posAvailablePrev != posAvailableCurr;
        bool isFirstPosFix = !posAvailablePrev && posAvailableCurr;
        bool result = waitingForFirstPositionFix && isFirstPosFix;
        if (result) waitingForFirstPositionFix = false;
        if (posAvailableChanged) {
          if (isFirstPosFix) {
            timeToPositionFix = solutionAvailabilityUnchangedTimer.GetElapsed(info.MonotonicTime);
          }
          solutionAvailabilityUnchangedTimer.Init(info.MonotonicTime);
        }

        positionFixInfo.Fix.SolutionAvailabilityStatusChangedEvent = posAvailableChanged;
        positionFixInfo.Fix.SolutionAvailabilityUnchangedDuration = solutionAvailabilityUnchangedTimer.GetElapsed(info.MonotonicTime);

        if (timeToPositionFix != null) {
          positionFixInfo.Fix.TimeToPositionFix = timeToPositionFix.Value;
        }
        positionFixInfo.Fix.FixQuality = info.FixQuality;
        // MaxFixQuality only rises until Reset.
        if (info.FixQuality > positionFixInfo.Fix.MaxFixQuality) {
          positionFixInfo.Fix.MaxFixQuality = info.FixQuality;
        }
        positionFixInfo.Fix.IsFirstSolution = result;
        positionFixInfo.Fix.FixStatusUpdateMonotonicTime = info.MonotonicTime;
        positionFixInfo.Fix.FixStatusUpdateNmeaUtcTime = info.NmeaDateTime;
      }

      /// <summary>
      /// Lost is computed from the loss timer when the entry is applied; a flip between lost and
      /// present restarts the unchanged-duration timer.
      /// </summary>
      private void ApplyConnectionStatus(ConnectionInfo info) {
        DateTime currentMonotonicTime = info.MonotonicTime;
        bool connectionLost = connectivityLossTimer.CheckInterval(currentMonotonicTime, false);
        bool connectionLostPrev = positionFixInfo.Connection.ConnectionLost;
        if (connectionLostPrev != connectionLost) {
          connectionStatusUnchangedTimer.Init(currentMonotonicTime);
        }
        positionFixInfo.Connection.ConnectionLost = connectionLost;
        positionFixInfo.Connection.ConnectionStatusChangedEvent = connectionLostPrev != connectionLost;
        positionFixInfo.Connection.ConnectionStatusUnchangedDuration = connectionStatusUnchangedTimer.GetElapsed(currentMonotonicTime);
        positionFixInfo.Connection.ConnectivityUpdateMonotonicTime = currentMonotonicTime;
      }

      /// <summary>
      /// Besides publishing, a change from connected to lost, or from a valid fix to Invalid, sends
      /// a null position so the last shown position is cleared.
      /// </summary>
      private void NotifyPositionFixInfo(bool force = false) {
        if (force || !prevFixInfo.Equals(positionFixInfo)) {
          PositionFixStatusUpdated?.Invoke(positionFixInfo);
        }
        if (!prevFixInfo.Connection.ConnectionLost && positionFixInfo.Connection.ConnectionLost) {
          // if connection is lost - clear position directly (and indirectly the position display)
          NotifyPositionLegacy(null);
        }
        if (prevFixInfo.Fix.FixQuality != FixQuality.Invalid && positionFixInfo.Fix.FixQuality == FixQuality.Invalid) {
          NotifyPositionLegacy(null);
        }
        // Taken after the checks above so the next call compares against what was just handled.
        prevFixInfo = positionFixInfo;
      }

      private void NotifyPositionLegacy(GisNmeaPoint pos) {
        PositionUpdatedLegacy?.Invoke(pos);
      }

      /// <summary>
      /// One queued fix observation: poll time, quality, RMC validity flag and NMEA time.
      /// </summary>
      private class FixStatusInfo {
        public readonly DateTime MonotonicTime;
        public readonly FixQuality FixQuality;
        public readonly bool RmcValidity;
        public readonly NmeaDateTime NmeaDateTime;
        public FixStatusInfo(DateTime currentMonotonicTime, FixQuality fixQuality, bool rmcValidity, NmeaDateTime nmeaDateTime) {
          MonotonicTime = currentMonotonicTime;
          FixQuality = fixQuality;
          RmcValidity = rmcValidity;
          NmeaDateTime = nmeaDateTime;
        }
      }

      /// <summary>
      /// One queued connectivity check; only its time is needed because the loss state is read from
      /// the timer when applied.
      /// </summary>
      private class ConnectionInfo {
        public readonly DateTime MonotonicTime;
        public ConnectionInfo(DateTime currentMonotonicTime) {
          MonotonicTime = currentMonotonicTime;
        }
      }
    }
  }
}
