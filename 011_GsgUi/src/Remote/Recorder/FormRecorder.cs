/*
 * Records live data from a GSG unit, from a serial-port receiver, or from both at once. It shows
 * their trajectories on a map and on charts, their satellites in sky views, and their raw streams
 * in log tabs. When both channels run, it can also compute position errors between them. The Start
 * button goes through PlayerLogic to OnPlayerCommand, which clears old results, builds output
 * paths, prepares each enabled channel and starts its record task. NMEA text arrives through
 * GsgNmeaSink.Send for the GSG and through OnReceiverRecordTaskDataReceived for the receiver, and
 * each channel's Task object turns it into trajectory points. The fields gsgRecordTask and
 * receiverRecordTask are non-null only while recording, and the Stop command stops, waits for,
 * reports on and releases whichever of them exist.
 */
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Forms;
using TalriTiaAppControls.Simple;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.ComPort;
using TalriTiaAppUtilities.Profiling;
using TalriTiaAppUtilities.Time;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using TortaNia.Formats.Nmea;
using TortaNia.Services.Converters;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Services.Messages;
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Editors.Trajectory.Rsg;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Recorder;
using WelleVia.Utils.Parameters;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Editors.Trajectory.Charts;
using GsgUi.Properties;
using GsgUi.Remote.Common;
using GsgUi.Remote.Connections;
using GsgUi.Translation;
using GsgUi.Utils;
using GsgUi.Utils.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GsgUi.Remote.Recorder
{
	/// <summary>
	/// Дата рекордер.
	/// </summary>
	public class FormRecorder : FormBase
	{
		/// <summary>
		/// Задача управляющая ГСГ записью.
		/// </summary>
		public RecordTask2 gsgRecordTask;
		/// <summary>
		/// Задание для ГСГ.
		/// </summary>
		private Task gsgTask = new Task();
		/// <summary>
		/// Задача управляющая записью приемника.
		/// </summary>
		public RecordTask receiverRecordTask;
		/// <summary>
		/// Задание для приемника.
		/// </summary>
		private Task receiverTask = new Task();
		/// <summary>
		/// Логика записи ошибок в режиме онлайн.
		/// </summary>
		private readonly PositionErrorsSaver positionErrorSaver = new PositionErrorsSaver();
		/// <summary>
		/// Логика play-машины.
		/// </summary>
		private readonly PlayerLogic playerLogic;
		/// <summary>
		/// Логика восстановления базиса для точек не равным по времени.
		/// </summary>
		private readonly PositionPairsDetector waypointTimedPairsDetector = new PositionPairsDetector();
		/// <summary>
		/// Вспомогательная модель заполняемая ошибками положения.
		/// </summary>
		private readonly PositionDiffModel positionDiffModel = new PositionDiffModel { RelativeTime = false };
		/// <summary>
		/// Created and connected only by ReceiverTaskPrepare when receiver-to-RSG redirection is
		/// active. OnRxNmeaToRsgParamsReceived sends through it, and the Stop command disconnects
		/// it and sets it back to null.
		/// </summary>
		private NmeaToRsgRedirector nmeaToRsgRedirector;
		/// <summary>
		/// Все элементы интерфейса пользователя.
		/// </summary>
		private readonly GsgRecorderUi ui;
		/// <summary>
		/// Логика управления отображением журнала ГСГ.
		/// </summary>
		private readonly TextBoxLogLogic gsgLogLogic;
		/// <summary>
		/// Логика управления отображением журнала приемника.
		/// </summary>
		private readonly TextBoxLogLogic rxLogLogic;
		/// <summary>
		/// re-дискретизатор для обновления графиков положения.
		/// </summary>
		private readonly GuiUpdateDownsampler posErrorChartsDownsampledUpdater = new GuiUpdateDownsampler(3000);
		/// <summary>
		/// Идет ли остановка записи.
		/// </summary>
		private bool stopIsPending;

		/// <summary>
		/// Designer container that owns the tool tip component; Dispose releases it together with
		/// the form.
		/// </summary>
		private IContainer components;
		private TabControl tabControl;
		private TabPage tabPageGraphicalView;
		private SplitContainer splitContainer1;
		private SplitContainer splitContainer2;
		private ChartsPanel chartsPanel;
		private GsgUi.Editors.Trajectory.GoogleMaps.GoogleMap googleMap;
		private TabPage tabPageConfig;
		private TabControl tcSkyView;
		private TabPage tpSkyViewGsg;
		private SkyView skyViewGsg;
		private TabPage tpSkyViewReceiver;
		private SkyView skyViewReceiver;
		/// <summary>
		/// Panel1 holds the trajectory charts and Panel2 holds the position error chart.
		/// SetPositionErrorsChartVisible collapses Panel2 when error calculation is not active.
		/// </summary>
		private SplitContainer splitContainerCharts;
		/// <summary>
		/// Its chart reads positionDiffModel.DataView, which the constructor binds, and it is
		/// redrawn only through the downsampled updater.
		/// </summary>
		private PositionErrorsControl positionErrors;
		private ToolTip toolTip;
		private FieldTupleControl fieldTupleControl1;
		private FlowLayoutPanel flowLayoutPanel1;
		private FieldTupleControl fieldTupleControl2;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private Button buttonHelp;
		private Button btnStart;
		private TabControl tcLog;
		private TabPage tpGsg;
		/// <summary>
		/// Raw GSG NMEA text is written through gsgLogLogic, while the RSG, satellite, navigation
		/// message and position error boxes get their text from GuiTextSink objects attached at
		/// start.
		/// </summary>
		public RichTextBox4 textGsgLog;
		private TabPage tpReceiver;
		public RichTextBox4 textReceiverLog;
		private TabPage tpRSG;
		public RichTextBox4 textRsgLog;
		private TabPage tabPageSatelliteLog;
		public RichTextBox4 textSatelliteLog;
		private TabPage tabPageNavMessageLog;
		private TabPage tabPageTextData;
		private TabPage tabPagePositionErrors;
		public RichTextBox4 textBoxPositionErrors;
		public RichTextBox4 textNavMessageLog;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public FormRecorder() : base(true)
		{
			// Every later line in the constructor uses controls that InitializeComponent creates,
			// so it must run first. Localize then replaces the designer's placeholder texts.
			InitializeComponent();
			Localize();

			// Only the GSG and receiver logs go through TextBoxLogLogic, because the form writes
			// to them itself. The other log boxes are filled by sinks on the record streams.
			this.gsgLogLogic = new TextBoxLogLogic(textGsgLog);
			this.rxLogLogic = new TextBoxLogLogic(textReceiverLog);

			// UI options are stored under this settings group. GsgRecorderUi registers every
			// option block with it, and the tracker's load and save events read and write it.
			var settingsGroup = new UiSettingsGroupWrapper("DataRecorder");
			// The tracker watches both option containers, and option controls report their changes
			// to its OnChanged. Its UpdateUi event is what the enable rules and tab visibility
			// hang on, so it must exist before GsgRecorderUi builds the controls.
			var uiTracker = new TupleControlConfigurator2(this, new[] { fieldTupleControl1, fieldTupleControl2 });
			this.ui = new GsgRecorderUi(uiTracker, fieldTupleControl1, fieldTupleControl2, settingsGroup, toolTip);

			// The detector pairs GSG and receiver points. When it invalidates its state, the error
			// table is emptied so rows computed against an old time base do not stay mixed with
			// new ones.
			this.waypointTimedPairsDetector.Invalidated += (o, e) => positionDiffModel.Clear();
			this.waypointTimedPairsDetector.PositionPairsFound += (o, e) => positionDiffModel.Add(e.Pairs);

			// Found pairs go into positionDiffModel, and each Updated event passes through the
			// downsampler before the chart refreshes, so rapid updates do not redraw the chart on
			// every pair. Added rows also go to positionErrorSaver, which writes them to its file
			// and text sinks.
			this.positionErrors.ChartLogic.DataSource = positionDiffModel.DataView;
			this.positionDiffModel.Updated += posErrorChartsDownsampledUpdater.SourceUpdate;
			this.posErrorChartsDownsampledUpdater.DownsampledUpdate += (o, e) => positionErrors.ChartLogic.RefreshChart();
			this.positionDiffModel.Added += positionErrorSaver.FeedPositionError;

			// Both trajectory models are filled one live point at a time from NMEA, and model
			// consistency checks are switched off for both.
			this.gsgTask.trajectoryModel.ConsistencyChecksDisabled = true;
			this.receiverTask.trajectoryModel.ConsistencyChecksDisabled = true;

			// Satellite information parsed from each channel's NMEA goes to that channel's own sky
			// view.
			this.gsgTask.SatelliteInfoReceived += info => skyViewGsg.updateSatellites(info.Satellites);
			this.receiverTask.SatelliteInfoReceived += info => skyViewReceiver.updateSatellites(info.Satellites);

			// The map shows the receiver trajectory as its main model and the GSG trajectory as
			// its shadow. The charts plot the receiver in blue and the GSG in red, both with line
			// width 1.
			this.googleMap.SetModel(receiverTask.trajectoryModel);
			this.googleMap.SetShadowModel(gsgTask.trajectoryModel);
			this.chartsPanel.SetModel(new[]
			{
				new ChartTrajectoryItem(receiverTask.trajectoryModel, GsgUiTranslation.RecorderReceiver(), Color.Blue, 1),
				new ChartTrajectoryItem(gsgTask.trajectoryModel, GsgUiTranslation.RecorderGsgUnit(), Color.Red, 1)
			});

			// PlayerLogic holds the recording state. Start and Stop reach the form as
			// CommandIssued events, and the state starts as Stopped so that the first click means
			// Start.
			this.playerLogic = new PlayerLogic();
			this.playerLogic.ControlStateChanged += OnPlayerControlStateChangeNotify;
			this.playerLogic.CommandIssued += OnPlayerCommand;
			this.playerLogic.SetPlayerState(PlayerLogic.State.Stopped);

			// After any option change, the button returns to its idle look, the options stay
			// editable, and the log tabs are rebuilt so that only enabled streams show.
			uiTracker.UpdateUi += (o, e) =>
			{
				UpdateButtonsEnabledStatus(true);
				UpdateLogTabs();
			};
		}

		/// <summary>
		/// Показать или скрыть вкладки журналов в зависимости от настроек.
		/// </summary>
		private void UpdateLogTabs()
		{
			// A checkbox counts only when it is both enabled and checked. For example, RSG data
			// left checked while GSG recording is off is disabled, so its tab is hidden.
			Func<CheckBox, bool> isActive = cb => cb.Enabled && cb.Checked;

			// UpdateTabWidget removes a page and appends it again, so the order of these calls
			// sets the final tab order of visible pages.
			UpdateTabWidget(tcLog, tpGsg, isActive(ui.gsgControls.EnableGsgRecording));
			UpdateTabWidget(tcSkyView, tpSkyViewGsg, isActive(ui.gsgControls.EnableGsgRecording));
			UpdateTabWidget(tcLog, tpReceiver, isActive(ui.rxControls.chboxReceiver));
			UpdateTabWidget(tcSkyView, tpSkyViewReceiver, isActive(ui.rxControls.chboxReceiver));
			UpdateTabWidget(tcLog, tpRSG, isActive(ui.gsgControls.recordRsgData));
			UpdateTabWidget(tcLog, tabPageSatelliteLog, isActive(ui.gsgControls.enableSatLog));
			UpdateTabWidget(tcLog, tabPageNavMessageLog, isActive(ui.gsgControls.enableNavMessageLog));
			UpdateTabWidget(tcLog, tabPagePositionErrors, isActive(ui.dataUi.CalculatePositionErrors));
			SetPositionErrorsChartVisible(isActive(ui.dataUi.CalculatePositionErrors));
		}

		/// <summary>
		/// Локализация.
		/// </summary>
		private void Localize()
		{
			// Replaces the designer texts with translations. The GSG log tab keeps the literal
			// label "GSG".
			tabPageConfig.Text = GsgUiTranslation.RecorderPageConfig();
			tabPageGraphicalView.Text = GsgUiTranslation.RecorderPageView();
			tabPageTextData.Text = GsgUiTranslation.RecorderPageTextData();
			btnStart.Text = CommonTranslation.Start();
			btnStart.Image = Resources.icoStart.ToBitmap();
			GlobalToolTip.Add(btnStart, GsgUiTranslation.Record());
			tpGsg.Text = "GSG";
			tpReceiver.Text = GsgUiTranslation.RecorderReceiver();
			tpRSG.Text = GsgUiTranslation.RecorderRsgData();
			tabPageSatelliteLog.Text = GsgUiTranslation.RecorderSatellitesData();
			tabPageNavMessageLog.Text = GsgUiTranslation.RecorderNavMessageData();
			tabPagePositionErrors.Text = GsgUiTranslation.RecorderPositionErrors();
			this.Text = GsgUiTranslation.Recorder();
		}

		/// <summary>
		/// Обновить состояние кнопки старта и доступность настроек.
		/// </summary>
		/// <param name="enable"></param>
		private void UpdateButtonsEnabledStatus(bool enable)
		{
			// true means idle: the button shows Start and the options can be edited. false means
			// recording: the button shows Stop and both option containers are locked.
			// OnRecordTaskStarted passes false.
			btnStart.Text = enable ? CommonTranslation.Start() : CommonTranslation.Stop();
			btnStart.Image = enable ? Resources.icoStart.ToBitmap() : Resources.icoStop.ToBitmap();
			fieldTupleControl1.Enabled = fieldTupleControl2.Enabled = enable;
		}

		/// <summary>
		/// Показать или скрыть график ошибок положения.
		/// </summary>
		/// <param name="show"></param>
		private void SetPositionErrorsChartVisible(bool show)
		{
			// Panel2 holds the position error chart. Collapsing it gives the trajectory charts the
			// full height of the split container.
			splitContainerCharts.Panel2Collapsed = !show;
		}

		/// <summary>
		/// Показать или скрыть вкладку.
		/// </summary>
		private static void UpdateTabWidget(TabControl tabCtrl, TabPage page, bool visible)
		{
			// Removing first means a page is never added twice, and a visible page moves to the
			// end. A hidden page stays in its field with its text, so adding it back later
			// restores its content.
			if (tabCtrl.TabPages.Contains(page))
				tabCtrl.TabPages.Remove(page);
			if (visible)
				tabCtrl.TabPages.Add(page);
		}

		/// <summary>
		/// Уведомление об изменении состояния элементов play-машины.
		/// </summary>
		private void OnPlayerControlStateChangeNotify(object sender, PlayerLogic.PlayerControlEventArgs args)
		{
		}

		/// <summary>
		/// Обработка команд play-машины.
		/// </summary>
		private void OnPlayerCommand(object sender, PlayerLogic.PlayerCommandArgs cmdArgs)
		{
			// Start sets up and launches the enabled channels. Stop ends them, collects their
			// errors and puts the UI back into the stopped state.
			switch (cmdArgs.Command)
			{
				case PlayerLogic.PlayerCommand.Start:
				{
					// Ports are checked before anything is cleared, so a port conflict leaves the
					// previous run's results on screen.
					if (!isPortsValid())
						break;

					// The detector is detached before the models are cleared, so clearing cannot
					// produce pairs. It is attached again further down only when error calculation
					// is active.
					waypointTimedPairsDetector.SetModels(null, null);
					gsgTask.Clear();
					receiverTask.Clear();
					positionDiffModel.Clear();
					gsgLogLogic.Clear();
					rxLogLogic.Clear();
					textRsgLog.Clear();
					textSatelliteLog.Clear();
					textNavMessageLog.Clear();
					textBoxPositionErrors.Clear();
					skyViewGsg.ClearSatellites();
					skyViewReceiver.ClearSatellites();

					// Null means the user cancelled or a directory could not be made, so nothing
					// has started and the method just leaves. With saving off, a RecordOutputPaths
					// with every path null comes back instead.
					RecordOutputPaths paths = PreparePaths();
					if (paths == null)
						return;
					// Gives the files UI the new paths so that the receiver file action buttons
					// point at this run's NMEA log.
					ui.filesUi.SetRecordingOutputsInfo(paths);

					// The GSG channel is prepared and started before the receiver. If receiver
					// preparation then fails, StopRecording also ends the GSG task that is already
					// running.
					if (ui.gsgControls.EnableGsgRecording.Checked)
					{
						if (!GsgTaskPrepare(paths))
						{
							// StopRecording goes through playerLogic.OnStop. The Stop branch only
							// handles task fields that are not null, so a partly prepared start is
							// unwound the same way as a normal stop.
							StopRecording();
							return;
						}
						gsgRecordTask.Start();
					}

					if (ui.rxControls.chboxReceiver.Checked)
					{
						if (!ReceiverTaskPrepare(paths))
						{
							StopRecording();
							return;
						}
						receiverRecordTask.Start();
					}

					// DataAnalysisUi enables this option only when both GSG and receiver recording
					// are checked, so the detector gets two models that are both being filled.
					if (ui.dataUi.CalculatePositionErrors.Enabled && ui.dataUi.CalculatePositionErrors.Checked)
					{
						waypointTimedPairsDetector.SetModels(gsgTask.trajectoryModel, receiverTask.trajectoryModel);
						// PositionErrors is null when saving is off, so the file sink is skipped.
						// The text sink is added in every case.
						if (!string.IsNullOrEmpty(paths.PositionErrors))
							positionErrorSaver.AddSink(new FileSink(paths.PositionErrors, null));
						positionErrorSaver.AddSink(new GuiTextSink(textBoxPositionErrors));
						positionErrorSaver.Init();
					}

					// Moves to the graphical view only if the user is still on the configuration
					// page, and leaves any other selected tab alone.
					if (tabControl.SelectedTab == tabPageConfig)
						tabControl.SelectedTab = tabPageGraphicalView;
					break;
				}
				case PlayerLogic.PlayerCommand.Stop:
				{
					// Both tasks are told to stop before either is waited on, so they shut down in
					// parallel. The wait runs under a progress dialog.
					if (gsgRecordTask != null)
						gsgRecordTask.Stop();
					if (receiverRecordTask != null)
						receiverRecordTask.Stop();

					SimpleProgressDialog.CompleteExecution(() =>
					{
						if (gsgRecordTask != null)
							gsgRecordTask.Wait();
						if (receiverRecordTask != null)
							receiverRecordTask.Wait();
					}, null);

					// Exceptions from both tasks are collected and shown together after cleanup,
					// so one failing channel does not stop the other from being released.
					var errors = new List<Exception>();
					if (gsgRecordTask != null)
					{
						if (gsgRecordTask.GetException() != null)
							errors.Add(gsgRecordTask.GetException());
						// Disposing the record source and clearing the field makes
						// IsAllTasksStopped true again. The movement tracker is reset so that the
						// next run starts with no old parameters.
						gsgRecordTask.GetRecordSource().Dispose();
						gsgRecordTask = null;
						gsgTask.nmeaToRsgMovementTracker.Reset();
					}

					if (receiverRecordTask != null)
					{
						if (receiverRecordTask.GetException() != null)
							errors.Add(receiverRecordTask.GetException());
						// Undoes the receiver's serial redirection and closes the RSG redirector
						// that ReceiverTaskPrepare opened for this run.
						receiverRecordTask.StopRedirectOutputToSerialPort();
						if (nmeaToRsgRedirector != null)
						{
							nmeaToRsgRedirector.Disconnect();
							nmeaToRsgRedirector = null;
						}
						receiverRecordTask = null;
						receiverTask.nmeaToRsgMovementTracker.Reset();
					}

					if (positionErrorSaver != null)
						positionErrorSaver.Stop();

					// The UI is reset before any error box appears, so the form already shows the
					// stopped state while the message is read.
					UpdateUiForStoppedState();

					if (errors.Count > 0)
					{
						// Each exception becomes one description, and the descriptions are
						// separated by a blank line in a single error box.
						string message = string.Join(Environment.NewLine + Environment.NewLine,
							errors.Select(e => MsgBox.CombineExceptionWithDescription(e, null, false)));
						MsgBox.Error(message);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Подготовка задачи записи с ГСГ.
		/// </summary>
		/// <param name="paths"></param>
		/// <returns></returns>
		private bool GsgTaskPrepare(RecordOutputPaths paths)
		{
			Func<CheckBox, bool> isActive = cb => cb.Enabled && cb.Checked;

			// The GSG connection string comes from the connection selection control. If it is
			// empty, nothing is contacted and the start is refused.
			string gsgResource = ui.GetGsgResource();
			if (string.IsNullOrEmpty(gsgResource))
			{
				MsgBox.Error(this, GsgUiTranslation.RecorderErrDeviceVisaAddressIsNotSpecified());
				return false;
			}

			// A start of 0 is passed as -1 (start at once), and an active whole-scenario box turns
			// the duration into -1. For example, start 30 and duration 600 give obsStart 30 and
			// obsDuration 600, while a ticked whole-scenario box gives obsDuration -1.
			bool startImmediately = ui.gsgControls.ObservationsRecStart.DoubleValue == 0.0;
			int obsStart = startImmediately ? -1 : (int)ui.gsgControls.ObservationsRecStart.Value;
			int obsDuration = isActive(ui.gsgControls.ObsRecordWholeScenDuration) ? -1 : (int)ui.gsgControls.ObservationsRecDuration.Value;
			int obsInterval = (int)ui.gsgControls.ObservationsInterval.Value;

			// A short connection, with 5000 as its timeout, reads the firmware version and whether
			// the scenario is stopped. The unit is disconnected again before the record source is
			// built. The version is used later to choose the RSG log mode.
			var unit = new GsgUnit(gsgResource);
			unit.Connect(5000);
			GsgFirmwareVersion fwVersion = unit.FirmwareVersion;
			var features = new GsgFeatures(fwVersion);
			// Firmware that supports extended execution state reporting is asked for that. Older
			// firmware is asked through CheckState.
			bool scenarioStopped = features.extendedScenExecutionStateReportingSupported
				? unit.GetExtendedExecutionState() == GsgUnit.ExtendedExecutionState.Stopped
				: unit.CheckState() == GsgUnit.State.ScenarioStopped;
			unit.Disconnect();

			// Each Prepare*Settings call returns null after showing an error or when the user
			// cancels, which aborts the start. A disabled stream returns an empty settings object
			// instead.
			BasicStreamSettings nmeaSettings = PrepareGsgNmeaSettings(paths);
			if (nmeaSettings == null)
				return false;
			RsgStreamSettings rsgSettings = PrepareRsgStreamSettings(fwVersion, paths.RsgData);
			if (rsgSettings == null)
				return false;
			BasicStreamSettings satSettings = PrepareSatelliteDataStreamSettings(paths.SatData);
			if (satSettings == null)
				return false;
			NavMsgStreamSettings navMsgSettings = PrepareNavMessageDataStreamSettings(paths.NavMsgData);
			if (navMsgSettings == null)
				return false;

			// RinexFilesDir is null when saving is off, so RINEX output is then disabled and the
			// end-of-scenario question below is skipped.
			string rinexDir = paths.RinexFilesDir;
			bool rinexFilesEnabled = !string.IsNullOrEmpty(rinexDir);
			var recordSource = new GsgUnitRecordSource(
				gsgResource,
				AppSettings.Remote.ConnectionTimeOut.Value,
				rinexDir,
				isActive(ui.gsgControls.RecordRinexNavigation),
				isActive(ui.gsgControls.RecordRinexObservation),
				obsStart,
				obsDuration,
				obsInterval
			);

			bool restartScenario = isActive(ui.gsgControls.RestartScenario);
			// Recording RINEX navigation while the scenario runs needs a restart. The user is
			// asked to confirm; OK forces a restart for this run, and "don't show again" also
			// ticks the option so the question does not return.
			if (!restartScenario && isActive(ui.gsgControls.RecordRinexNavigation) && !scenarioStopped)
			{
				bool dontShowAgain;
				if (MsgBox.AskOkCancel(this, GsgUiTranslation.Recorder(), GsgUiTranslation.RecorderScenarioWillBeStoppedAtTheBeginningQuestion(),
					CommonTranslation.DontShowAgain(), out dontShowAgain) != DialogResult.OK)
				{
					return false;
				}
				restartScenario = true;
				if (dontShowAgain)
					ui.gsgControls.RestartScenario.Checked = true;
			}

			bool stopScenario = isActive(ui.gsgControls.StopScenario);
			// Writing RINEX files needs the scenario to stop at the end. The user confirms as
			// above, and "don't show again" ticks StopScenario for later runs.
			if (rinexFilesEnabled && !stopScenario &&
				(isActive(ui.gsgControls.RecordRinexNavigation) || isActive(ui.gsgControls.RecordRinexObservation)))
			{
				bool dontShowAgain;
				if (MsgBox.AskOkCancel(this, GsgUiTranslation.Recorder(), GsgUiTranslation.RecorderScenarioWillBeStoppedAtTheEndQuestion(),
					CommonTranslation.DontShowAgain(), out dontShowAgain) != DialogResult.OK)
				{
					return false;
				}
				stopScenario = true;
				if (dontShowAgain)
					ui.gsgControls.StopScenario.Checked = true;
			}

			recordSource.RestartScenarioIfRunning = restartScenario;
			recordSource.StopScenarioAtEnd = stopScenario;

			// Streams are attached in this order, and the || chain stops at the first one that
			// fails.
			if (!PrepareNmeaStream(recordSource, nmeaSettings, this) ||
				!PrepareRsgStream(recordSource, rsgSettings, this) ||
				!PrepareSatelliteDataStream(recordSource, satSettings, this) ||
				!PrepareNavMessageDataStream(recordSource, navMsgSettings, this))
			{
				return false;
			}

			// The record task takes over the prepared source. TaskEnd leads to StopRecording, so a
			// task that ends on its own also cleans up the rest of the run.
			gsgRecordTask = new RecordTask2(recordSource);
			gsgRecordTask.StateChanged += OnRecorderStateChanged;
			gsgRecordTask.TaskBegin += OnRecordTaskStarted;
			gsgRecordTask.TaskEnd += OnGsgRecordTaskCompleted;
			return true;
		}

		/// <summary>
		/// Подготовить пути к выходным файлам.
		/// </summary>
		/// <returns>null - если запись невозможна.</returns>
		private RecordOutputPaths PreparePaths()
		{
			// With saving off, every path stays null, so no file sinks are added and RINEX output
			// is disabled.
			if (!ui.filesUi.EnableSaving.Checked)
				return new RecordOutputPaths();

			if (string.IsNullOrEmpty(ui.filesUi.OutputDirectoryLogic.DirPath))
			{
				MsgBox.Error(this, GsgUiTranslation.RecorderErrOutputDirIsNotSpecified());
				return null;
			}

			string outputDir = ui.filesUi.OutputDirectoryLogic.DirPath;
			// The prefix is two-digit year, month and day, an underscore, then hours, minutes and
			// seconds. In subfolder mode files sit at outputDir/prefix/gsg.nmea; otherwise they
			// are named outputDir/prefix_gsg.nmea.
			string dateTimePrefix = string.Format("{0:yyMMdd_HHmmss}", DateTime.Now);
			bool subfoldersMode = ui.filesUi.CreateSubfolders.Checked;
			string logsFolder = subfoldersMode ? Path.Combine(outputDir, dateTimePrefix) : outputDir;

			Func<string, string> makePath = ending => subfoldersMode
				? Path.Combine(logsFolder, ending)
				: Path.Combine(logsFolder, dateTimePrefix + "_" + ending);

			try
			{
				// A missing output directory is created only after the user answers Yes.
				if (!Directory.Exists(outputDir))
				{
					if (MsgBox.AskYesNo(GsgUiTranslation.Recorder(), string.Format(GsgUiTranslation.RecorderOutputDirDoesntExistQuestion(), outputDir)) != DialogResult.Yes)
						return null;
					Directory.CreateDirectory(outputDir);
				}

				if (subfoldersMode)
				{
					// Two starts within the same second give the same subfolder name. The existing
					// folder is refused, so earlier logs are not written into.
					if (Directory.Exists(logsFolder))
					{
						MsgBox.Error("Output directory already exists");
						return null;
					}
					Directory.CreateDirectory(logsFolder);
				}
			}
			catch (Exception ex)
			{
				// When subfolders are off, logsFolder equals outputDir, so the message names the
				// directory that failed.
				MsgBox.Error(ex, string.Format("Unable to create directory {0}", logsFolder));
				return null;
			}

			// Every path is built even for disabled streams. Each Prepare*Settings method ignores
			// its path when its stream is off.
			return new RecordOutputPaths
			{
				GsgNmeaLog = makePath("gsg.nmea"),
				RxNmeaLog = makePath("rx.nmea"),
				RinexFilesDir = logsFolder,
				RsgData = makePath("gsg_rsg.csv"),
				SatData = makePath("gsg_sats.csv"),
				NavMsgData = makePath("gsg_nav_msg.txt"),
				PositionErrors = makePath("pos_err.csv")
			};
		}

		/// <summary>
		/// Настройки потока NMEA с ГСГ.
		/// </summary>
		private BasicStreamSettings PrepareGsgNmeaSettings(RecordOutputPaths paths)
		{
			// The overwrite question appears only when a GSG NMEA path is set and that file
			// already exists; Cancel aborts the start.
			string outputFile = paths.GsgNmeaLog;
			if (outputFile != null && File.Exists(outputFile) &&
				MsgBox.AskOkCancel(this, GsgUiTranslation.MsgTitleConfirmOverwrite(),
					GsgUiTranslation.RecorderOutputFile() + " " + GsgUiTranslation.MsgTextConfirmOverwrite()) != DialogResult.OK)
			{
				return null;
			}

			// With redirection inactive the port stays null. With it active but no port chosen,
			// the start is refused.
			string redirectPort = null;
			if (ui.redirectUi.RedirectGsgNmea.IsActive())
			{
				redirectPort = ui.redirectUi.RedirectGsgNmeaPortLogic.CurrentSelectedText;
				if (redirectPort == null)
				{
					MsgBox.Error(this, GsgUiTranslation.RecorderErrNoSerialPortSelectedForRedirection());
					return null;
				}
			}

			// The GSG NMEA stream always has GsgNmeaSink as its custom sink, so it is in use even
			// with saving off. That sink feeds the GSG trajectory and log.
			return new BasicStreamSettings
			{
				CustomSink = new GsgNmeaSink(this),
				OutputFilePath = outputFile,
				RedirectComPort = redirectPort
			};
		}

		/// <summary>
		/// Настройки потока RSG.
		/// </summary>
		private RsgStreamSettings PrepareRsgStreamSettings(GsgFirmwareVersion fwVersion, string rsgOutputFilePath)
		{
			// With RSG recording off, RecordTypes stays 0 and fieldsToInclude stays null, and
			// PrepareRsgStream skips the stream.
			var settings = new RsgStreamSettings();
			if (!ui.gsgControls.recordRsgData.Checked)
				return settings;

			// An empty path becomes null, so ConfigureBasicStream adds no file sink and output
			// goes only to the RSG text box.
			if (string.IsNullOrEmpty(rsgOutputFilePath))
				rsgOutputFilePath = null;

			settings.OutputFilePath = rsgOutputFilePath;
			settings.TextControl = textRsgLog;
			settings.RedirectComPort = null;

			// Flags are OR-ed together. Both boxes give center|antenna, and RsgFieldsControls
			// keeps at least one ticked, so RecordTypes 0 here only happens if that rule is
			// bypassed.
			if (ui.gsgControls.rsgFieldsLogic.checkBoxRsgRecordTypeBodyCenter.Checked)
				settings.RecordTypes |= GsgUnitRecordSource.RsgType.center;
			if (ui.gsgControls.rsgFieldsLogic.checkBoxRsgRecordTypeAntenna.Checked)
				settings.RecordTypes |= GsgUnitRecordSource.RsgType.antenna;

			if (settings.RecordTypes == 0)
			{
				MsgBox.Error(this, GsgUiTranslation.RecorderErrAtLeastOneRsgLogRecordTypeShouldBeSelected());
				return null;
			}

			// Firmware 6.7.0 or newer uses the advanced RSG log. Older firmware runs in
			// compatibility mode, which allows only one record type, so center plus antenna is
			// refused there.
			bool advancedRsgSupported = GsgFirmwareVersion.CheckVersion(fwVersion, GsgFirmwareVersion.CompareType.GreaterEqual, new GsgFirmwareVersion(6, 7, 0, null));
			List<RsgLogFieldType> fields = ui.GetSelectedRsgFields();
			if (!advancedRsgSupported)
			{
				if (settings.RecordTypes.HasFlag(GsgUnitRecordSource.RsgType.center) &&
					settings.RecordTypes.HasFlag(GsgUnitRecordSource.RsgType.antenna))
				{
					MsgBox.Error(this, GsgUiTranslation.RecorderErrOnlyOneTypeOfRsgRecordsSupportedInCompatibilityMode());
					return null;
				}
				settings.CompatibilityMode = true;
			}
			else
			{
				settings.CompatibilityMode = false;
			}

			// The field list can be empty but is never null here, so an enabled RSG stream is
			// always attached.
			settings.fieldsToInclude = fields;
			return settings;
		}

		/// <summary>
		/// Настройки потока данных спутников.
		/// </summary>
		private BasicStreamSettings PrepareSatelliteDataStreamSettings(string outputFilePath)
		{
			// A disabled satellite log returns settings with every member null, so IsUsed is false
			// and no stream is attached.
			if (!ui.gsgControls.enableSatLog.Checked)
				return new BasicStreamSettings();

			if (string.IsNullOrEmpty(outputFilePath))
				outputFilePath = null;

			return new BasicStreamSettings
			{
				TextControl = textSatelliteLog,
				OutputFilePath = outputFilePath,
				RedirectComPort = null
			};
		}

		/// <summary>
		/// Настройки потока навигационного сообщения.
		/// </summary>
		private NavMsgStreamSettings PrepareNavMessageDataStreamSettings(string logPath)
		{
			// A disabled navigation message log returns empty settings, so IsUsed is false and the
			// stream is skipped.
			if (!ui.gsgControls.enableNavMessageLog.Checked)
				return new NavMsgStreamSettings();

			var settings = new NavMsgStreamSettings
			{
				TextControl = textNavMessageLog,
				OutputFilePath = logPath,
				DontDecodeData = ui.gsgControls.dontdecodeNavMessages.Checked
			};
			// Decoded messages get a text box limit of 50000 lines; raw output keeps the sink's
			// own default.
			if (!settings.DontDecodeData)
				settings.TextControlMaxLinesCountOverride = 50000;
			return settings;
		}

		/// <summary>
		/// Unlike the other streams, NMEA is attached without an IsUsed check, because its settings
		/// always carry GsgNmeaSink.
		/// </summary>
		private static bool PrepareNmeaStream(GsgUnitRecordSource recordSource, BasicStreamSettings settings, Form msgBoxParent)
		{
			var retriever = new NmeaLogRetriever();
			var stream = new UnitDataLogRecordStream(retriever);
			return AttachUnitDataStream(recordSource, stream, settings, msgBoxParent);
		}

		/// <summary>
		/// Skips the stream when RSG recording is off. The retriever class follows
		/// CompatibilityMode, which PrepareRsgStreamSettings chose from the firmware version.
		/// </summary>
		private static bool PrepareRsgStream(GsgUnitRecordSource recordSource, RsgStreamSettings settings, Form msgBoxParent)
		{
			if (settings.RecordTypes == 0 || settings.fieldsToInclude == null)
				return true;

			ILogRetriever retriever;
			if (settings.CompatibilityMode)
				retriever = new OldStyleRsgLogRetriever(settings.fieldsToInclude, settings.RecordTypes);
			else
				retriever = new AdvancedRsgLogRetriever(settings.fieldsToInclude, settings.RecordTypes);

			var stream = new UnitDataLogRecordStream(retriever);
			return AttachUnitDataStream(recordSource, stream, settings, msgBoxParent);
		}

		/// <summary>
		/// Every SatelliteLogFieldType value is requested; the user cannot pick satellite fields.
		/// </summary>
		private static bool PrepareSatelliteDataStream(GsgUnitRecordSource recordSource, BasicStreamSettings settings, Form msgBoxParent)
		{
			if (!settings.IsUsed)
				return true;

			IEnumerable<SatelliteLogFieldType> fields = Enum.GetValues(typeof(SatelliteLogFieldType)).Cast<SatelliteLogFieldType>();
			ILogRetriever retriever = new AdvancedSatLogRetriever(fields);
			var stream = new UnitDataLogRecordStream(retriever);
			return AttachUnitDataStream(recordSource, stream, settings, msgBoxParent);
		}

		/// <summary>
		/// DontDecodeData is passed to the retriever, so raw output is chosen at the source and not
		/// only in how it is displayed.
		/// </summary>
		private static bool PrepareNavMessageDataStream(GsgUnitRecordSource recordSource, NavMsgStreamSettings settings, Form msgBoxParent)
		{
			if (!settings.IsUsed)
				return true;

			var retriever = new AdvancedNavMsgLogRetriever(settings.DontDecodeData);
			var stream = new UnitDataLogRecordStream(retriever);
			return AttachUnitDataStream(recordSource, stream, settings, msgBoxParent);
		}

		/// <summary>
		/// Настроить поток и добавить его в источник записи.
		/// </summary>
		private static bool AttachUnitDataStream(GsgUnitRecordSource recordSource, IUnitDataStream stream, BasicStreamSettings settings, Form msgBoxParent)
		{
			// If any sink cannot be set up, the stream is disposed and never added to the source,
			// and false aborts the start.
			if (!ConfigureBasicStream(stream, settings, msgBoxParent))
			{
				((IDisposable)stream).Dispose();
				return false;
			}
			recordSource.AddRecordStream(stream);
			return true;
		}

		/// <summary>
		/// Добавить в поток приемники данных согласно настройкам.
		/// </summary>
		private static bool ConfigureBasicStream(IRecordStream stream, BasicStreamSettings settings, Form msgBoxParent)
		{
			// Sinks are added in this order: text box, custom sink, file, serial port. File and
			// serial port errors are shown and then rethrown into the outer catch; any other
			// exception just yields false with no message.
			try
			{
				if (settings.TextControl != null)
				{
					var textSink = new GuiTextSink(settings.TextControl);
					if (settings.TextControlMaxLinesCountOverride.HasValue)
						textSink.MaxLines = settings.TextControlMaxLinesCountOverride;
					stream.AddSink(textSink);
				}

				if (settings.CustomSink != null)
					stream.AddSink(settings.CustomSink);

				if (!string.IsNullOrEmpty(settings.OutputFilePath))
				{
					try
					{
						stream.AddSink(new FileSink(settings.OutputFilePath, null));
					}
					catch (Exception ex)
					{
						MsgBox.Error(msgBoxParent, ex, null);
						throw;
					}
				}

				if (settings.RedirectComPort != null)
				{
					// Baud rate and the other port settings come from the shared global port
					// settings, looked up by port name.
					ComPortSettings portSettings = GsgUi.Remote.Common.ComPortSelectionLogic.GlobalSettings.GetPortSettings(settings.RedirectComPort);
					ComPortSink comPortSink;
					try
					{
						comPortSink = new ComPortSink(settings.RedirectComPort, portSettings, false);
					}
					catch (ComPortException ex)
					{
						MsgBox.Error(msgBoxParent, ex, null);
						throw;
					}
					stream.AddSink(comPortSink);
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Подготовка задачи записи с приемника.
		/// </summary>
		private bool ReceiverTaskPrepare(RecordOutputPaths paths)
		{
			GsgRecorderUi.GsgControls gsgControls = ui.gsgControls;
			GsgRecorderUi.RxControls rxControls = ui.rxControls;
			GsgRecorderUi.DataRedirectionUi redirectUi = ui.redirectUi;

			// A receiver channel cannot start without a chosen serial port.
			if (rxControls.comPortSelectionLogic.CurrentComPortSelection == null)
			{
				MsgBox.Error(GsgUiTranslation.RecorderErrNoSerialPortSelected());
				return false;
			}

			ReceiverRecordSource.Chip chip = rxControls.rxTypeComboBinder.GetCurrent();
			// The chip type from the combo box is passed to the record source with the port and
			// its settings.
			RecordSource recordSource = new ReceiverRecordSource(
				rxControls.comPortSelectionLogic.CurrentComPortSelection.Port,
				rxControls.comPortSelectionLogic.CurrentSettings,
				chip);

			// Serial redirection is opened during preparation. Every later failure calls
			// StopRedirectOutputToSerialPort to undo it before returning false.
			if (redirectUi.chboxReceiverRedirectToSerial.IsActive())
			{
				ComPortConnectionParams redirectPort = redirectUi.cboxReceiverRedirectSerialPortLogic.CurrentComPortSelection;
				if (redirectPort == null)
				{
					MsgBox.Error(this, GsgUiTranslation.RecorderErrNoSerialPortSelectedForRedirection());
					return false;
				}
				try
				{
					recordSource.RedirectOutputToSerialPort(redirectPort.Port, redirectPort.Settings);
				}
				catch (ComPortException ex)
				{
					MsgBox.Error(this, ex, null);
					return false;
				}
			}

			if (redirectUi.checkBoxRedirectRxToGsg.IsActive())
			{
				string targetDevice = redirectUi.textBoxRsgRedirectionTargetDeviceLogic.ConnectionString;
				if (targetDevice == null)
				{
					MsgBox.Error(this, GsgUiTranslation.RecorderErrDeviceNotSelectedForRsgRetranslation());
					recordSource.StopRedirectOutputToSerialPort();
					return false;
				}

				// The GSG connection counts as the source only when GSG recording is active. If
				// the RSG target has the same connection string, the start is refused, so one unit
				// is never both read from and written to.
				string sourceDevice = gsgControls.EnableGsgRecording.IsActive() ? gsgControls.ConnectionSelectionLogic.ConnectionString : null;
				if (targetDevice == sourceDevice)
				{
					MsgBox.Error(this, GsgUiTranslation.RecorderErrSourceUnitCantBeRsgRedirectionTarget());
					recordSource.StopRedirectOutputToSerialPort();
					return false;
				}

				// Removing the handler before adding it keeps exactly one subscription on the
				// long-lived tracker across repeated starts.
				receiverTask.nmeaToRsgMovementTracker.MovementParamsReceived -= OnRxNmeaToRsgParamsReceived;
				receiverTask.nmeaToRsgMovementTracker.MovementParamsReceived += OnRxNmeaToRsgParamsReceived;
				try
				{
					// The redirector is connected with the application's connection timeout. If
					// that fails, the serial redirection opened above is undone.
					nmeaToRsgRedirector = new NmeaToRsgRedirector(redirectUi.textBoxRsgRedirectionTargetDeviceLogic.ConnectionString);
					nmeaToRsgRedirector.Connect(AppSettings.Remote.ConnectionTimeOut.Value);
				}
				catch (Exception ex)
				{
					MsgBox.Error(this, ex, null);
					recordSource.StopRedirectOutputToSerialPort();
					return false;
				}
			}

			// paths.RxNmeaLog is null when saving is off. DataChunksReceived hands each batch of
			// receiver lines to OnReceiverRecordTaskDataReceived.
			receiverRecordTask = new RecordTask(recordSource, paths.RxNmeaLog, null);
			receiverRecordTask.StateChanged += OnRecorderStateChanged;
			receiverRecordTask.TaskBegin += OnRecordTaskStarted;
			receiverRecordTask.TaskEnd += OnReceiverRecordTaskCompleted;
			receiverRecordTask.DataChunksReceived += OnReceiverRecordTaskDataReceived;
			return true;
		}

		/// <summary>
		/// Проверка, что выбранные последовательные порты не совпадают.
		/// </summary>
		private bool isPortsValid()
		{
			// Each port name counts only when its option is checked and enabled; otherwise it is
			// null and skipped.
			GsgRecorderUi.RxControls rxControls = ui.rxControls;
			GsgRecorderUi.DataRedirectionUi redirectUi = ui.redirectUi;

			string rxPort = rxControls.chboxReceiver.Checked && rxControls.chboxReceiver.Enabled
				? rxControls.comPortSelectionLogic.CurrentSelectedText
				: null;
			string gsgRedirectPort = redirectUi.RedirectGsgNmea.Checked && redirectUi.RedirectGsgNmea.Enabled
				? redirectUi.RedirectGsgNmeaPortLogic.CurrentSelectedText
				: null;
			string rxRedirectPort = redirectUi.chboxReceiverRedirectToSerial.Checked && redirectUi.chboxReceiverRedirectToSerial.Enabled
				? redirectUi.cboxReceiverRedirectSerialPortLogic.CurrentSelectedText
				: null;

			// All three pairs are compared. For example, a receiver on COM3 with GSG NMEA
			// redirected to COM3 fails the first check, and receiver redirection and GSG
			// redirection both on COM5 fail the third.
			if (gsgRedirectPort != null && rxPort == gsgRedirectPort)
			{
				MsgBox.Error(this, GsgUiTranslation.RecorderErrReceiverSerialPortEqualToRedirectSerialPort());
				return false;
			}
			if (rxRedirectPort != null && rxRedirectPort == rxPort)
			{
				MsgBox.Error(this, GsgUiTranslation.RecorderErrReceiverSerialPortEqualToRedirectSerialPort());
				return false;
			}
			if (gsgRedirectPort != null && gsgRedirectPort == rxRedirectPort)
			{
				MsgBox.Error(this, GsgUiTranslation.RecorderErrReceiverRedirPortSameAsGsgRedirPort());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Изменение состояния записи.
		/// </summary>
		private void OnRecorderStateChanged(RecordSource2.AcquireState state)
		{
			// Task threads raise this event, so the call is marshalled to the UI thread and waits
			// there. Launching and Running are mapped to player states, and every other state is
			// ignored.
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)(() => OnRecorderStateChanged(state)));
				return;
			}

			switch (state)
			{
				case RecordSource2.AcquireState.Launching:
					playerLogic.SetPlayerState(PlayerLogic.State.WaitingForData);
					break;
				case RecordSource2.AcquireState.Running:
					playerLogic.SetPlayerState(PlayerLogic.State.Running);
					break;
			}
		}

		/// <summary>
		/// Получены данные от приемника.
		/// </summary>
		private void OnReceiverRecordTaskDataReceived(IList<string> dataStrings)
		{
			// Invoke makes the task thread wait until the UI thread has logged the chunk and fed
			// it to the receiver trajectory, so chunks are handled in arrival order.
			this.Invoke((MethodInvoker)(() =>
			{
				using (new MemoryProfiler("Rx data received"))
				{
					receiverTask.somethingRecorded = receiverTask.somethingRecorded || dataStrings.Count > 0;
					rxLogLogic.AddText(NmeaLinesExtractor.JoinNmeaStrings(dataStrings));
					receiverTask.FeedNmea(dataStrings);
				}
			}));
		}

		/// <summary>
		/// Передача параметров движения приемника в РСГ.
		/// </summary>
		private void OnRxNmeaToRsgParamsReceived(NmeaMovementTracker.MovementTrackerEventArgs args)
		{
			// The checkbox is read again on each event, because the handler stays subscribed after
			// the run that added it.
			if (!ui.redirectUi.checkBoxRedirectRxToGsg.Checked)
				return;

			NmeaMovementTracker.TrackedParams expectedParams;
			// Without GGA, or without position redirection, altitude is not required. The event
			// must carry exactly the expected set with every value valid, or it is dropped; these
			// two sets match the ones the Task tracker is built with.
			if (ui.redirectUi.checkBoxNoGgaAvailable.Checked || !ui.redirectUi.checkBoxRedirectPosition.Checked)
				expectedParams = NmeaMovementTracker.AllMovementButAltitudeParams;
			else
				expectedParams = NmeaMovementTracker.AllMovementParams;

			if (args.TrackedParamsSet != expectedParams || !args.AllValid)
				return;

			double? speed = null;
			double? heading = null;
			GisGeoPoint position = null;
			// The predefined height is used only when the NMEA data has no altitude.
			double predefinedHeight = (double)ui.redirectUi.numericPredefinedHeightForRedirectionToRsg.Value;

			if (ui.redirectUi.checkBoxRedirectSog.Checked)
			{
				double? sogKnots = args.MovementParams.SpeedOverGroundKnots;
				// Speed over ground arrives in knots and is converted to metres per second;
				// heading is sent with it.
				speed = GisUnits.SpeedKtToMs(sogKnots.Value);
				heading = args.MovementParams.Heading;
			}

			if (ui.redirectUi.checkBoxRedirectPosition.Checked)
			{
				double latitude = args.MovementParams.SurfacePos.Latitude;
				double longitude = args.MovementParams.SurfacePos.Longitude;
				double? altitude = args.MovementParams.Altitude;
				// A missing altitude takes the predefined height. For example, no altitude with
				// the field at 100 sends the position at height 100.
				position = new GisGeoPoint(latitude, longitude, altitude.GetValueOrDefault(predefinedHeight));
			}

			// A null position, speed or heading means that item was not selected for redirection.
			nmeaToRsgRedirector.Send(position, speed, heading);
		}

		/// <summary>
		/// Запись началась.
		/// </summary>
		private void OnRecordTaskStarted()
		{
			// Whichever task begins first switches the UI to its recording look; the call waits on
			// the UI thread.
			this.Invoke((MethodInvoker)(() => UpdateButtonsEnabledStatus(false)));
		}

		/// <summary>
		/// Обновить интерфейс после остановки.
		/// </summary>
		private void UpdateUiForStoppedState()
		{
			// Sets the player back to Stopped so the next click on the button means Start again.
			playerLogic.SetPlayerState(PlayerLogic.State.Stopped);
			UpdateButtonsEnabledStatus(true);
		}

		private void OnGsgRecordTaskCompleted(Exception ex)
		{
			// BeginInvoke queues StopRecording on the UI thread without blocking the finishing
			// task thread. The Stop branch then waits on that same task.
			this.BeginInvoke((MethodInvoker)(() => StopRecording()));
		}

		private void OnReceiverRecordTaskCompleted(Exception ex)
		{
			this.BeginInvoke((MethodInvoker)(() => StopRecording()));
		}

		/// <summary>
		/// Запрет закрытия формы во время записи.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// The close is cancelled while either task still reports busy; after the error message
			// the form stays open.
			if ((gsgRecordTask != null && gsgRecordTask.IsBusy()) ||
				(receiverRecordTask != null && receiverRecordTask.IsBusy()))
			{
				MsgBox.Error(this, GsgUiTranslation.RecorderErrRecordingInProgressWhenFormClosing());
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Освобождение ресурсов.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The downsampler is disposed with the form.
			if (disposing)
				posErrorChartsDownsampledUpdater.Dispose();
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void OnBtnHelp(object sender, EventArgs e)
		{
			GsgUiServices.ShowHelp(this);
		}

		private void OnBtnStartClick(object sender, EventArgs e)
		{
			// The same button starts when no task exists and stops otherwise.
			if (IsAllTasksStopped())
			{
				playerLogic.OnStart();
				return;
			}
			StopRecording();
		}

		private bool IsAllTasksStopped()
		{
			return gsgRecordTask == null && receiverRecordTask == null;
		}

		/// <summary>
		/// Остановить запись.
		/// </summary>
		private void StopRecording()
		{
			// stopIsPending turns nested calls into no-ops. For example, a BeginInvoke'd
			// StopRecording that runs while the Stop branch pumps messages during its progress
			// dialog returns at once.
			if (stopIsPending)
				return;
			try
			{
				stopIsPending = true;
				playerLogic.OnStop();
			}
			finally
			{
				stopIsPending = false;
			}
		}

		/// <summary>
		/// Designer layout. The main tab control has three pages: options, graphics and text logs.
		/// On the graphics page the map sits on the left, and the right side splits into sky views
		/// on top and charts below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRecorder));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageConfig = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.fieldTupleControl1 = new TalriTiaAppControls.Controls.FieldTupleControl();
			this.fieldTupleControl2 = new TalriTiaAppControls.Controls.FieldTupleControl();
			this.tabPageGraphicalView = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.googleMap = new GsgUi.Editors.Trajectory.GoogleMaps.GoogleMap();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.tcSkyView = new System.Windows.Forms.TabControl();
			this.tpSkyViewGsg = new System.Windows.Forms.TabPage();
			this.skyViewGsg = new GsgUi.Common.SkyView();
			this.tpSkyViewReceiver = new System.Windows.Forms.TabPage();
			this.skyViewReceiver = new GsgUi.Common.SkyView();
			this.splitContainerCharts = new System.Windows.Forms.SplitContainer();
			this.chartsPanel = new GsgUi.Editors.Trajectory.Charts.ChartsPanel();
			this.positionErrors = new GsgUi.Editors.Trajectory.Charts.PositionErrorsControl();
			this.tabPageTextData = new System.Windows.Forms.TabPage();
			this.tcLog = new System.Windows.Forms.TabControl();
			this.tpGsg = new System.Windows.Forms.TabPage();
			this.textGsgLog = new TalriTiaAppControls.Controls.RichTextBox4();
			this.tpReceiver = new System.Windows.Forms.TabPage();
			this.textReceiverLog = new TalriTiaAppControls.Controls.RichTextBox4();
			this.tpRSG = new System.Windows.Forms.TabPage();
			this.textRsgLog = new TalriTiaAppControls.Controls.RichTextBox4();
			this.tabPageSatelliteLog = new System.Windows.Forms.TabPage();
			this.textSatelliteLog = new TalriTiaAppControls.Controls.RichTextBox4();
			this.tabPageNavMessageLog = new System.Windows.Forms.TabPage();
			this.textNavMessageLog = new TalriTiaAppControls.Controls.RichTextBox4();
			this.tabPagePositionErrors = new System.Windows.Forms.TabPage();
			this.textBoxPositionErrors = new TalriTiaAppControls.Controls.RichTextBox4();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tabControl.SuspendLayout();
			this.tabPageConfig.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tabPageGraphicalView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.tcSkyView.SuspendLayout();
			this.tpSkyViewGsg.SuspendLayout();
			this.tpSkyViewReceiver.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerCharts)).BeginInit();
			this.splitContainerCharts.Panel1.SuspendLayout();
			this.splitContainerCharts.Panel2.SuspendLayout();
			this.splitContainerCharts.SuspendLayout();
			this.tabPageTextData.SuspendLayout();
			this.tcLog.SuspendLayout();
			this.tpGsg.SuspendLayout();
			this.tpReceiver.SuspendLayout();
			this.tpRSG.SuspendLayout();
			this.tabPageSatelliteLog.SuspendLayout();
			this.tabPageNavMessageLog.SuspendLayout();
			this.tabPagePositionErrors.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageConfig);
			this.tabControl.Controls.Add(this.tabPageGraphicalView);
			this.tabControl.Controls.Add(this.tabPageTextData);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(3, 3);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(757, 481);
			this.tabControl.TabIndex = 1;
			// 
			// tabPageConfig
			// 
			this.tabPageConfig.Controls.Add(this.flowLayoutPanel1);
			this.tabPageConfig.Location = new System.Drawing.Point(4, 22);
			this.tabPageConfig.Name = "tabPageConfig";
			this.tabPageConfig.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageConfig.Size = new System.Drawing.Size(749, 455);
			this.tabPageConfig.TabIndex = 0;
			this.tabPageConfig.Text = "tabPage1";
			this.tabPageConfig.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Controls.Add(this.fieldTupleControl1);
			this.flowLayoutPanel1.Controls.Add(this.fieldTupleControl2);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(743, 449);
			this.flowLayoutPanel1.TabIndex = 3;
			// 
			// fieldTupleControl1
			// 
			this.fieldTupleControl1.AutoSize = true;
			this.fieldTupleControl1.EmbeddedScrollsEnabled = false;
			this.fieldTupleControl1.Location = new System.Drawing.Point(3, 3);
			this.fieldTupleControl1.Name = "fieldTupleControl1";
			this.fieldTupleControl1.Size = new System.Drawing.Size(0, 0);
			this.fieldTupleControl1.TabIndex = 1;
			// 
			// fieldTupleControl2
			// 
			this.fieldTupleControl2.AutoSize = true;
			this.fieldTupleControl2.EmbeddedScrollsEnabled = false;
			this.fieldTupleControl2.Location = new System.Drawing.Point(9, 3);
			this.fieldTupleControl2.Name = "fieldTupleControl2";
			this.fieldTupleControl2.Size = new System.Drawing.Size(0, 0);
			this.fieldTupleControl2.TabIndex = 2;
			// 
			// tabPageGraphicalView
			// 
			this.tabPageGraphicalView.Controls.Add(this.splitContainer1);
			this.tabPageGraphicalView.Location = new System.Drawing.Point(4, 22);
			this.tabPageGraphicalView.Name = "tabPageGraphicalView";
			this.tabPageGraphicalView.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageGraphicalView.Size = new System.Drawing.Size(749, 455);
			this.tabPageGraphicalView.TabIndex = 1;
			this.tabPageGraphicalView.Text = "tabPage2";
			this.tabPageGraphicalView.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.googleMap);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(743, 449);
			this.splitContainer1.SplitterDistance = 440;
			this.splitContainer1.TabIndex = 2;
			// 
			// googleMap
			// 
			this.googleMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.googleMap.IsItemToggleCoords = false;
			this.googleMap.IsItemToggleDragOnlyMap = false;
			this.googleMap.IsItemToggleRoute = false;
			this.googleMap.IsItemToggleSearch = false;
			this.googleMap.Location = new System.Drawing.Point(0, 0);
			this.googleMap.Margin = new System.Windows.Forms.Padding(4);
			this.googleMap.Name = "googleMap";
			this.googleMap.Size = new System.Drawing.Size(440, 449);
			this.googleMap.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.tcSkyView);
			this.splitContainer2.Panel2.Controls.Add(this.splitContainerCharts);
			this.splitContainer2.Size = new System.Drawing.Size(299, 449);
			this.splitContainer2.SplitterDistance = 221;
			this.splitContainer2.TabIndex = 0;
			// 
			// tcSkyView
			// 
			this.tcSkyView.Controls.Add(this.tpSkyViewGsg);
			this.tcSkyView.Controls.Add(this.tpSkyViewReceiver);
			this.tcSkyView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcSkyView.Location = new System.Drawing.Point(0, 0);
			this.tcSkyView.Name = "tcSkyView";
			this.tcSkyView.SelectedIndex = 0;
			this.tcSkyView.Size = new System.Drawing.Size(299, 221);
			this.tcSkyView.TabIndex = 0;
			// 
			// tpSkyViewGsg
			// 
			this.tpSkyViewGsg.Controls.Add(this.skyViewGsg);
			this.tpSkyViewGsg.Location = new System.Drawing.Point(4, 22);
			this.tpSkyViewGsg.Name = "tpSkyViewGsg";
			this.tpSkyViewGsg.Padding = new System.Windows.Forms.Padding(3);
			this.tpSkyViewGsg.Size = new System.Drawing.Size(291, 195);
			this.tpSkyViewGsg.TabIndex = 0;
			this.tpSkyViewGsg.Text = "GSG";
			this.tpSkyViewGsg.UseVisualStyleBackColor = true;
			// 
			// skyViewGsg
			// 
			this.skyViewGsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skyViewGsg.Location = new System.Drawing.Point(3, 3);
			this.skyViewGsg.Margin = new System.Windows.Forms.Padding(4);
			this.skyViewGsg.Name = "skyViewGsg";
			this.skyViewGsg.Size = new System.Drawing.Size(285, 189);
			this.skyViewGsg.TabIndex = 2;
			// 
			// tpSkyViewReceiver
			// 
			this.tpSkyViewReceiver.Controls.Add(this.skyViewReceiver);
			this.tpSkyViewReceiver.Location = new System.Drawing.Point(4, 22);
			this.tpSkyViewReceiver.Name = "tpSkyViewReceiver";
			this.tpSkyViewReceiver.Padding = new System.Windows.Forms.Padding(3);
			this.tpSkyViewReceiver.Size = new System.Drawing.Size(291, 195);
			this.tpSkyViewReceiver.TabIndex = 1;
			this.tpSkyViewReceiver.Text = "Receiver";
			this.tpSkyViewReceiver.UseVisualStyleBackColor = true;
			// 
			// skyViewReceiver
			// 
			this.skyViewReceiver.Dock = System.Windows.Forms.DockStyle.Fill;
			this.skyViewReceiver.Location = new System.Drawing.Point(3, 3);
			this.skyViewReceiver.Margin = new System.Windows.Forms.Padding(4);
			this.skyViewReceiver.Name = "skyViewReceiver";
			this.skyViewReceiver.Size = new System.Drawing.Size(285, 189);
			this.skyViewReceiver.TabIndex = 2;
			// 
			// splitContainerCharts
			// 
			this.splitContainerCharts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerCharts.Location = new System.Drawing.Point(0, 0);
			this.splitContainerCharts.Name = "splitContainerCharts";
			this.splitContainerCharts.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerCharts.Panel1.Controls.Add(this.chartsPanel);
			this.splitContainerCharts.Panel2.Controls.Add(this.positionErrors);
			this.splitContainerCharts.Size = new System.Drawing.Size(299, 224);
			this.splitContainerCharts.SplitterDistance = 92;
			this.splitContainerCharts.TabIndex = 1;
			// 
			// chartsPanel
			// 
			this.chartsPanel.AutoSize = true;
			this.chartsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartsPanel.Location = new System.Drawing.Point(0, 0);
			this.chartsPanel.Margin = new System.Windows.Forms.Padding(4);
			this.chartsPanel.Name = "chartsPanel";
			this.chartsPanel.Size = new System.Drawing.Size(299, 92);
			this.chartsPanel.TabIndex = 0;
			// 
			// positionErrors
			// 
			this.positionErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.positionErrors.Location = new System.Drawing.Point(0, 0);
			this.positionErrors.Name = "positionErrors";
			this.positionErrors.Size = new System.Drawing.Size(299, 128);
			this.positionErrors.TabIndex = 0;
			// 
			// tabPageTextData
			// 
			this.tabPageTextData.Controls.Add(this.tcLog);
			this.tabPageTextData.Location = new System.Drawing.Point(4, 22);
			this.tabPageTextData.Name = "tabPageTextData";
			this.tabPageTextData.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTextData.Size = new System.Drawing.Size(749, 455);
			this.tabPageTextData.TabIndex = 2;
			this.tabPageTextData.Text = "tabPage1";
			this.tabPageTextData.UseVisualStyleBackColor = true;
			// 
			// tcLog
			// 
			this.tcLog.Controls.Add(this.tpGsg);
			this.tcLog.Controls.Add(this.tpReceiver);
			this.tcLog.Controls.Add(this.tpRSG);
			this.tcLog.Controls.Add(this.tabPageSatelliteLog);
			this.tcLog.Controls.Add(this.tabPageNavMessageLog);
			this.tcLog.Controls.Add(this.tabPagePositionErrors);
			this.tcLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcLog.Location = new System.Drawing.Point(3, 3);
			this.tcLog.Name = "tcLog";
			this.tcLog.SelectedIndex = 0;
			this.tcLog.Size = new System.Drawing.Size(743, 449);
			this.tcLog.TabIndex = 507;
			// 
			// tpGsg
			// 
			this.tpGsg.Controls.Add(this.textGsgLog);
			this.tpGsg.Location = new System.Drawing.Point(4, 22);
			this.tpGsg.Name = "tpGsg";
			this.tpGsg.Padding = new System.Windows.Forms.Padding(3);
			this.tpGsg.Size = new System.Drawing.Size(735, 423);
			this.tpGsg.TabIndex = 0;
			this.tpGsg.Text = "GSG";
			this.tpGsg.UseVisualStyleBackColor = true;
			// 
			// textGsgLog
			// 
			this.textGsgLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textGsgLog.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textGsgLog.Location = new System.Drawing.Point(3, 3);
			this.textGsgLog.Name = "textGsgLog";
			this.textGsgLog.ReadOnly = true;
			this.textGsgLog.Size = new System.Drawing.Size(729, 417);
			this.textGsgLog.TabIndex = 506;
			this.textGsgLog.Text = "";
			// 
			// tpReceiver
			// 
			this.tpReceiver.Controls.Add(this.textReceiverLog);
			this.tpReceiver.Location = new System.Drawing.Point(4, 22);
			this.tpReceiver.Name = "tpReceiver";
			this.tpReceiver.Padding = new System.Windows.Forms.Padding(3);
			this.tpReceiver.Size = new System.Drawing.Size(735, 423);
			this.tpReceiver.TabIndex = 1;
			this.tpReceiver.Text = "Receiver";
			this.tpReceiver.UseVisualStyleBackColor = true;
			// 
			// textReceiverLog
			// 
			this.textReceiverLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textReceiverLog.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textReceiverLog.Location = new System.Drawing.Point(3, 3);
			this.textReceiverLog.Name = "textReceiverLog";
			this.textReceiverLog.ReadOnly = true;
			this.textReceiverLog.Size = new System.Drawing.Size(729, 417);
			this.textReceiverLog.TabIndex = 507;
			this.textReceiverLog.Text = "";
			// 
			// tpRSG
			// 
			this.tpRSG.Controls.Add(this.textRsgLog);
			this.tpRSG.Location = new System.Drawing.Point(4, 22);
			this.tpRSG.Name = "tpRSG";
			this.tpRSG.Padding = new System.Windows.Forms.Padding(3);
			this.tpRSG.Size = new System.Drawing.Size(735, 423);
			this.tpRSG.TabIndex = 2;
			this.tpRSG.Text = "RSG";
			this.tpRSG.UseVisualStyleBackColor = true;
			// 
			// textRsgLog
			// 
			this.textRsgLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textRsgLog.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textRsgLog.Location = new System.Drawing.Point(3, 3);
			this.textRsgLog.Name = "textRsgLog";
			this.textRsgLog.ReadOnly = true;
			this.textRsgLog.Size = new System.Drawing.Size(729, 417);
			this.textRsgLog.TabIndex = 507;
			this.textRsgLog.Text = "";
			// 
			// tabPageSatelliteLog
			// 
			this.tabPageSatelliteLog.Controls.Add(this.textSatelliteLog);
			this.tabPageSatelliteLog.Location = new System.Drawing.Point(4, 22);
			this.tabPageSatelliteLog.Name = "tabPageSatelliteLog";
			this.tabPageSatelliteLog.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSatelliteLog.Size = new System.Drawing.Size(735, 423);
			this.tabPageSatelliteLog.TabIndex = 3;
			this.tabPageSatelliteLog.Text = "satellites log";
			this.tabPageSatelliteLog.UseVisualStyleBackColor = true;
			// 
			// textSatelliteLog
			// 
			this.textSatelliteLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textSatelliteLog.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textSatelliteLog.Location = new System.Drawing.Point(3, 3);
			this.textSatelliteLog.Name = "textSatelliteLog";
			this.textSatelliteLog.ReadOnly = true;
			this.textSatelliteLog.Size = new System.Drawing.Size(729, 417);
			this.textSatelliteLog.TabIndex = 508;
			this.textSatelliteLog.Text = "";
			// 
			// tabPageNavMessageLog
			// 
			this.tabPageNavMessageLog.Controls.Add(this.textNavMessageLog);
			this.tabPageNavMessageLog.Location = new System.Drawing.Point(4, 22);
			this.tabPageNavMessageLog.Name = "tabPageNavMessageLog";
			this.tabPageNavMessageLog.Size = new System.Drawing.Size(735, 423);
			this.tabPageNavMessageLog.TabIndex = 4;
			this.tabPageNavMessageLog.Text = "nav msg";
			this.tabPageNavMessageLog.UseVisualStyleBackColor = true;
			// 
			// textNavMessageLog
			// 
			this.textNavMessageLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textNavMessageLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.textNavMessageLog.Location = new System.Drawing.Point(0, 0);
			this.textNavMessageLog.Name = "textNavMessageLog";
			this.textNavMessageLog.ReadOnly = true;
			this.textNavMessageLog.Size = new System.Drawing.Size(735, 423);
			this.textNavMessageLog.TabIndex = 509;
			this.textNavMessageLog.Text = "";
			// 
			// tabPagePositionErrors
			// 
			this.tabPagePositionErrors.Controls.Add(this.textBoxPositionErrors);
			this.tabPagePositionErrors.Location = new System.Drawing.Point(4, 22);
			this.tabPagePositionErrors.Name = "tabPagePositionErrors";
			this.tabPagePositionErrors.Size = new System.Drawing.Size(735, 423);
			this.tabPagePositionErrors.TabIndex = 5;
			this.tabPagePositionErrors.Text = "tabPagePositionErrors";
			this.tabPagePositionErrors.UseVisualStyleBackColor = true;
			// 
			// textBoxPositionErrors
			// 
			this.textBoxPositionErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxPositionErrors.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textBoxPositionErrors.Location = new System.Drawing.Point(0, 0);
			this.textBoxPositionErrors.Name = "textBoxPositionErrors";
			this.textBoxPositionErrors.ReadOnly = true;
			this.textBoxPositionErrors.Size = new System.Drawing.Size(735, 423);
			this.textBoxPositionErrors.TabIndex = 507;
			this.textBoxPositionErrors.Text = "";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(763, 521);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.buttonHelp, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnStart, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 487);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(763, 34);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// buttonHelp
			// 
			this.buttonHelp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.Location = new System.Drawing.Point(685, 3);
			this.buttonHelp.MinimumSize = new System.Drawing.Size(0, 28);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(75, 28);
			this.buttonHelp.TabIndex = 5;
			this.buttonHelp.Text = "Help";
			this.buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.OnBtnHelp);
			// 
			// btnStart
			// 
			this.btnStart.BackColor = System.Drawing.SystemColors.Control;
			this.btnStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnStart.Location = new System.Drawing.Point(3, 3);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(120, 28);
			this.btnStart.TabIndex = 6;
			this.btnStart.Text = "Start";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.OnBtnStartClick);
			// 
			// FormRecorder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(763, 521);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(550, 400);
			this.Name = "FormRecorder";
			this.ShowInTaskbar = false;
			this.Text = "Data Recorder";
			this.tabControl.ResumeLayout(false);
			this.tabPageConfig.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tabPageGraphicalView.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.tcSkyView.ResumeLayout(false);
			this.tpSkyViewGsg.ResumeLayout(false);
			this.tpSkyViewReceiver.ResumeLayout(false);
			this.splitContainerCharts.Panel1.ResumeLayout(false);
			this.splitContainerCharts.Panel1.PerformLayout();
			this.splitContainerCharts.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerCharts)).EndInit();
			this.splitContainerCharts.ResumeLayout(false);
			this.tabPageTextData.ResumeLayout(false);
			this.tcLog.ResumeLayout(false);
			this.tpGsg.ResumeLayout(false);
			this.tpReceiver.ResumeLayout(false);
			this.tpRSG.ResumeLayout(false);
			this.tabPageSatelliteLog.ResumeLayout(false);
			this.tabPageNavMessageLog.ResumeLayout(false);
			this.tabPagePositionErrors.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Вспомогательные классы

		/// <summary>
		/// Данный класс инкапсулирует задачу ГСГ.
		/// </summary>
		private class Task
		{
			/// <summary>
			/// записывались ли данные.
			/// </summary>
			public bool somethingRecorded;
			/// <summary>
			/// Слежение за параметрами для передачи в РСГ.
			/// </summary>
			public readonly NmeaMovementTracker nmeaToRsgMovementTracker;
			/// <summary>
			/// слежение за временем обновлением положения.
			/// </summary>
			private BufferedNmeaMovementTracker pvtAndFixNotificator;
			/// <summary>
			/// Слежение за загоняем спутников.
			/// </summary>
			private readonly NmeaSatellitesMonitor satellitesMonitor;
			/// <summary>
			/// Коллекция слежения за параметрами.
			/// </summary>
			private readonly NmeaTrackersCollection nmeaTrackers;

			/// <summary>
			/// Слежение за загоняем спутников.
			/// </summary>
			public event Action<SatellitesInViewInfo> SatelliteInfoReceived
			{
				// Subscriptions go straight to the satellite monitor, so handlers run whenever it
				// parses satellite sentences.
				add
				{
					this.satellitesMonitor.SatelliteInfoReceived += value;
				}
				remove
				{
					this.satellitesMonitor.SatelliteInfoReceived -= value;
				}
			}

			/// <summary>
			/// Модель данных траектории.
			/// </summary>
			public WaypointModel trajectoryModel;

			/// <summary>
			/// Конструктор.
			/// </summary>
			public Task()
			{
				// All three trackers share one parser through NmeaTrackersCollection, so each
				// batch of sentences given to FeedNmea reaches all of them.
				this.pvtAndFixNotificator = new BufferedNmeaMovementTracker(BufferedNmeaMovementTracker.TrackedParams.All);
				this.satellitesMonitor = new NmeaSatellitesMonitor();
				this.trajectoryModel = new WaypointModel();

				var nmeaParser = new NmeaMsgParser(NmeaMsgParser.NoMessages) {CheckCrc = true, SkipIncomplete = false}; // включить проверку crc

				// Accepts two parameter sets: movement without altitude, and full movement. These
				// are the same two sets OnRxNmeaToRsgParamsReceived expects.
				this.nmeaToRsgMovementTracker = new NmeaMovementTracker(
					NmeaMovementTracker.AllMovementButAltitudeParams,
					NmeaMovementTracker.AllMovementParams
				);

				this.nmeaTrackers = new NmeaTrackersCollection(nmeaParser);
				this.nmeaTrackers.Add(this.pvtAndFixNotificator);
				this.nmeaTrackers.Add(this.satellitesMonitor);
				this.nmeaTrackers.Add(this.nmeaToRsgMovementTracker);

				// When the tracker invalidates time, the trajectory is cleared so that points from
				// before and after the jump are not mixed.
				this.pvtAndFixNotificator.TimeInvalidated += (o, e) =>
				{
					this.trajectoryModel.Clear();
				};
				// Each PVT point the buffered tracker reports is appended to the trajectory by
				// OnPvtPoint.
				this.pvtAndFixNotificator.UniversalPvtPointNotification += (this.OnPvtPoint);
			}

			/// <summary>
			/// Обработка PVT для записи.
			/// </summary>
			/// <param name="p"></param>
			internal void OnPvtPoint(PvtPoint p)
			{
				// The first point fixes the base time, and later points are stored as offsets from
				// it. For example, a base of 12:00:00 and a point at 12:00:05 give an offset of 5
				// seconds.
				if (this.trajectoryModel.BaseDateTime == null)
					this.trajectoryModel.BaseDateTime = p.Time;

				TimeSpan timeSpan = p.Time - this.trajectoryModel.BaseDateTime.Value;

				this.trajectoryModel.Append(p.Position, p.Speed, timeSpan);

				this.DeleteOldPoints();

				// Selects the newest point so that views bound to the model follow the live
				// position.
				this.trajectoryModel.Select(this.trajectoryModel.Count - 1);
			}

			// Удалить старые точки. в симуляторе не может быть долее 10 часов траектории.
			internal void DeleteOldPoints()
			{
				// Point counts above 36000 are trimmed. For example, at 36001 points deleteCount
				// is 36001 - 36000 + 3600 = 3601, which leaves 32400 points.
				if (this.trajectoryModel.Count > 10 * 3600)
				{
					// если больше, то удалим 1 час данных
					int deleteCount = this.trajectoryModel.Count - 10 * 3600 + 1 * 3600;
					this.trajectoryModel.Delete(0, deleteCount);
				}
			}

			// очистить все точки.
			internal void ClearAllPoints()
			{
				// Deletes every point in one call, but leaves trackers and flags alone, unlike
				// Clear.
				if (this.trajectoryModel.Count > 0)
				{
					this.trajectoryModel.Delete(0, this.trajectoryModel.Count);
				}
			}

			/// <summary>
			/// Передать NMEA-строки на обработку.
			/// </summary>
			/// <param name="nmeaStrings"></param>
			public void FeedNmea(IList<string> nmeaStrings)
			{
				// Sentences go to every tracker registered in the constructor.
				this.nmeaTrackers.FeedNmeaSentences(nmeaStrings);
			}

			/// <summary>
			/// Очистить данные.
			/// </summary>
			public void Clear()
			{
				// Called at each start, so the new run begins with an empty trajectory, a cleared
				// flag and reset trackers.
				this.trajectoryModel.Clear();
				somethingRecorded = false;
				nmeaTrackers.Reset();
			}
		}

		/// <summary>
		/// Представление поля RSG для записи.
		/// </summary>
		public class RsgFieldItem
		{
			/// <summary>
			/// Отображаемый текст.
			/// </summary>
			public string Text { get; set; }
			/// <summary>
			/// Значение поля.
			/// </summary>
			public RsgLogFieldType Value { get; set; }

			/// <summary>
			/// Конструктор.
			/// </summary>
			/// <param name="type"></param>
			public RsgFieldItem(RsgLogFieldType type)
			{
				// The label comes from the field type. ToString returns it, and the checked list
				// box shows that text.
				Value = type;
				Text = type.GetLabel();
			}
			/// <summary>
			/// Отображаемый текст.
			/// </summary>
			public override string ToString()
			{
				return this.Text;
			}
		}

		/// <summary>
		/// Логика управления элементами GUI в отношении RSG полей.
		/// </summary>
		public class RsgFieldsControls
		{
			/// <summary>
			///  Панель с галочками.
			/// </summary>
			private readonly FlowLayoutPanel checkBoxesFlowPanel;

			/// <summary>
			/// Панель с полями.
			/// </summary>
			private readonly TableLayoutPanel rsgFieldsPanel;

			/// <summary>
			/// тип RSG данных Body Center.
			/// </summary>
			[UiConfigParam]
			public readonly CheckBox checkBoxRsgRecordTypeBodyCenter;
			/// <summary>
			/// тип RSG данных Antenna.
			/// </summary>
			[UiConfigParam]
			public readonly CheckBox checkBoxRsgRecordTypeAntenna;
			/// <summary>
			/// Описание того какие поля RSG писать.
			/// </summary>
			[UiConfigParam]
			private readonly CheckedListBox rsgFieldsListBox;
			/// <summary>
			/// Кнопка выделения всех RSG полей.
			/// </summary>
			private readonly Button btnSelectAll;
			/// <summary>
			/// Кнопка снятия выделения всех RSG полей.
			/// </summary>
			private readonly Button btnDeselectAll;

			/// <summary>
			/// Конструктор.
			/// </summary>
			/// <param name="container"></param>
			/// <param name="uiTracker"></param>
			public RsgFieldsControls(
				FieldTupleControl container,
				TupleControlConfigurator2 uiTracker
			)
			{
				// Панель с двумя CheckBox.
				checkBoxesFlowPanel = new FlowLayoutPanel();
				// Both record type boxes report changes to the tracker, and OnCheckBoxChecked,
				// subscribed below, remembers which one was toggled last.
				checkBoxRsgRecordTypeBodyCenter = new CheckBox
				{
					AutoSize = true,
					TabIndex = 1,
					Text = GsgUiTranslation.RsgBodyCenterType()
				};
				checkBoxRsgRecordTypeBodyCenter.CheckedChanged += (uiTracker.OnChanged);

				checkBoxRsgRecordTypeAntenna = new CheckBox
				{
					AutoSize = true,
					TabIndex = 1,
					Text = GsgUiTranslation.RsgAntennaType()
				};
				checkBoxRsgRecordTypeAntenna.CheckedChanged += (uiTracker.OnChanged);

				checkBoxesFlowPanel.Controls.Add(this.checkBoxRsgRecordTypeBodyCenter);
				checkBoxesFlowPanel.Controls.Add(this.checkBoxRsgRecordTypeAntenna);

				checkBoxesFlowPanel.AutoSize = true;
				checkBoxesFlowPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
				checkBoxesFlowPanel.Margin = Padding.Empty;

				// The two boxes sit side by side in one flow panel and share one labelled row.
				container.AddControl(GsgUiTranslation.RecorderRsgType(), checkBoxesFlowPanel);

				// Панель с RSG полями и кнопками.
				rsgFieldsPanel = new TableLayoutPanel();
				rsgFieldsPanel.Margin = Padding.Empty;

				rsgFieldsListBox = new CheckedListBox
				{
					IntegralHeight = false,
					CheckOnClick = true,
					Dock = DockStyle.Fill
				};
				btnSelectAll = new Button
				{
					Text = CommonTranslation.SelectAll(),
					Anchor = AnchorStyles.Left | AnchorStyles.Right
				};
				btnDeselectAll = new Button
				{
					Text = CommonTranslation.DeselectAll(),
					Anchor = AnchorStyles.Left | AnchorStyles.Right
				};

				// The list spans both rows of the left column, which takes all width except a
				// 100-pixel right column that holds the two buttons stacked. The panel height is
				// capped at 80.
				rsgFieldsPanel.RowCount = 2;
				rsgFieldsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
				rsgFieldsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50));

				rsgFieldsPanel.ColumnCount = 2;
				rsgFieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
				rsgFieldsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));

				rsgFieldsPanel.Controls.Add(rsgFieldsListBox, 0, 0);
				rsgFieldsPanel.SetRowSpan(rsgFieldsListBox, 2);
				rsgFieldsPanel.Controls.Add(btnSelectAll, 1, 0);
				rsgFieldsPanel.Controls.Add(btnDeselectAll, 1, 1);
				rsgFieldsPanel.Dock = DockStyle.Fill;
				rsgFieldsPanel.MaximumSize = new Size(rsgFieldsPanel.MaximumSize.Width, 80);

				container.AddControl(GsgUiTranslation.Fields(), rsgFieldsPanel);

				// Прописать все RSG поля в виде элементов-массива.
				foreach (RsgLogFieldType rsgType in Enum.GetValues(typeof(RsgLogFieldType)))
				{
					// Записать не все позвзожные RSG поля, а только зарегистированные (так они ранжированы).
					if (!rsgType.IsRegistered())
						continue;
					// Only registered field types are listed, in enum order, and each item keeps
					// its enum value for GetSelectedRsgFields.
					this.rsgFieldsListBox.Items.Add(new RsgFieldItem(rsgType));
				}

				// On every UI update, UpdateRsgControls makes sure at least one record type stays
				// ticked.
				uiTracker.UpdateUi += (o, e) =>
				{
					UpdateRsgControls(o);
				};
				checkBoxRsgRecordTypeBodyCenter.CheckedChanged += OnCheckBoxChecked;
				checkBoxRsgRecordTypeAntenna.CheckedChanged += OnCheckBoxChecked;

				btnSelectAll.Click += (this.on_RsgSelectAll);
				btnDeselectAll.Click += (this.on_RsgDeselectAll);
			}

			/// <summary>
			/// Доступность.
			/// </summary>
			public bool Enabled
			{
				// The getter reads the list box, whose Enabled follows its parent panel. The
				// setter switches both panels at once.
				get { return this.rsgFieldsListBox.Enabled; }
				set { this.checkBoxesFlowPanel.Enabled = this.rsgFieldsPanel.Enabled = value; }
			}

			/// <summary>
			/// Выбрать все поля RSG.
			/// </summary>
			private void on_RsgSelectAll(object sender, EventArgs e)
			{
				SetRsgFieldsChecked(true);
			}

			/// <summary>
			/// Отбросить все поля RSG.
			/// </summary>
			private void on_RsgDeselectAll(object sender, EventArgs e)
			{
				SetRsgFieldsChecked(false);
			}

			/// <summary>
			/// Выбрать или снять выбор со всех RSG полей.
			/// </summary>
			/// <param name="value"></param>
			private void SetRsgFieldsChecked(bool value)
			{
				// SetItemChecked is called for every index, so Select All and Deselect All also
				// cover items the user never scrolled to.
				for (int i = 0; i < rsgFieldsListBox.Items.Count; i++)
				{
					rsgFieldsListBox.SetItemChecked(i, value);
				}
			}

			/// <summary>
			/// Вернуть все выделенные поля RSG данных.
			/// </summary>
			/// <returns></returns>
			public List<RsgLogFieldType> GetSelectedRsgFields()
			{
				// Returns the checked values in list order. The list is empty, not null, when
				// nothing is ticked.
				var fields = new List<RsgLogFieldType>();
				foreach (RsgFieldItem fieldItem in this.rsgFieldsListBox.CheckedItems)
				{
					fields.Add(fieldItem.Value);
				}

				return fields;
			}

			/// <summary>
			/// Holds the record type checkbox toggled most recently; UpdateRsgControls reads it.
			/// </summary>
			private object lastCheckBoxChanged;
			private void OnCheckBoxChecked(object sender, EventArgs e)
			{
				this.lastCheckBoxChanged = sender;
			}

			/// <summary>
			/// Зашита от дурака, чтобы не было never empty RSG.
			/// </summary>
			private void UpdateRsgControls(object sender)
			{
				// If both boxes end up off, the last one toggled is flipped back. For example,
				// with Antenna off, unticking Body Center ticks it again. That second change
				// leaves one box on, so the rule does not fire again.
				if (!checkBoxRsgRecordTypeBodyCenter.Checked && !checkBoxRsgRecordTypeAntenna.Checked)
				{
					// both switches are turned off - find who did this and turn it back:
					CheckBox cb = this.lastCheckBoxChanged as CheckBox;
					if (cb != null)
					{
						cb.Checked = !cb.Checked;
					}
					else
					{
						// should never get here, just in case:
						checkBoxRsgRecordTypeBodyCenter.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Bold title row label, as FieldTupleControl.AddTitle makes it, kept so that it can be
		/// enabled and disabled with its options.
		/// </summary>
		private static Label CreateTitle(FieldTupleControl container, string title)
		{
			// The label uses the container's font in bold and anchors left.
			return new Label { Text = title, AutoSize = true, Anchor = AnchorStyles.Left, Font = new Font(container.Font, FontStyle.Bold) };
		}

		/// <summary>
		/// Логика управления GUI в контексте дата-рекодера.
		/// </summary>
		public class GsgRecorderUi
		{
			/// <summary>
			/// Элементы управления, относящиеся к записи с устройства GSG.
			/// </summary>
			public readonly GsgControls gsgControls;
			/// <summary>
			/// Элементы управления, относящиеся к записи с устройства типа GNSS-приемник.
			/// </summary>
			public readonly RxControls rxControls;
			/// <summary>
			/// Элементы управления, относящиеся к перенаправлению данных.
			/// </summary>
			public readonly DataRedirectionUi redirectUi;
			/// <summary>
			/// Holds the position error option, which the form reads when starting and when showing
			/// tabs.
			/// </summary>
			public readonly DataAnalysisUi dataUi;
			/// <summary>
			/// Элементы управления, относящиеся к выбору и созданию файлов.
			/// </summary>
			public readonly FilesUi filesUi;

			/// <summary>
			/// Kept so that the load and save handlers can read and write the registered options.
			/// </summary>
			private readonly UiSettingsGroupWrapper uiSettingsGroupWrapper;

			/// <summary>
			/// Конструктор.
			/// </summary>
			/// <param name="uiTracker"></param>
			/// <param name="container"></param>
			/// <param name="container2"></param>
			/// <param name="settingsGroup"></param>
			/// <param name="toolTip"></param>
			public GsgRecorderUi(
				TupleControlConfigurator2 uiTracker,
				FieldTupleControl container,
				FieldTupleControl container2,
				UiSettingsGroupWrapper settingsGroup,
				ToolTip toolTip
			)
			{
				// Both containers get the same margins, and further down the same column widths,
				// so their rows line up.
				var padding = new Padding(15, 10, 10, 10);
				container.Margin = padding;
				container2.Margin = padding;

				// Construction order is visual order: GSG and receiver options fill the first
				// container, and redirection, analysis and file options fill the second.
				this.gsgControls = new GsgControls(uiTracker, container);
				this.rxControls = new RxControls(uiTracker, container);
				this.redirectUi = new DataRedirectionUi(uiTracker, container2);
				this.dataUi = new DataAnalysisUi(uiTracker, container2);
				this.filesUi = new FilesUi(uiTracker, container2, toolTip);

				int widthLabel = 300, widthColumn = 300, widthIndent = 30;
				container.SetCustomColumnSizes(widthLabel, widthColumn, widthIndent);

				container2.SetCustomColumnSizes(widthLabel, widthColumn, widthIndent);

				// Load and save go through the settings group. Update reapplies the enable rules
				// after each change.
				uiTracker.LoadUi += (o, e) => this.OnLoadUi();
				uiTracker.SaveUi += (o, e) => this.OnSaveUi();
				uiTracker.UpdateUi += (o, e) => this.OnUpdateUi();

				this.uiSettingsGroupWrapper = settingsGroup;
				// Each option block is registered separately, including the RSG field controls
				// nested inside the GSG block.
				uiSettingsGroupWrapper.AddControlSettingsAutomatically(gsgControls);
				uiSettingsGroupWrapper.AddControlSettingsAutomatically(gsgControls.rsgFieldsLogic);
				uiSettingsGroupWrapper.AddControlSettingsAutomatically(rxControls);
				uiSettingsGroupWrapper.AddControlSettingsAutomatically(redirectUi);
				uiSettingsGroupWrapper.AddControlSettingsAutomatically(dataUi);
				uiSettingsGroupWrapper.AddControlSettingsAutomatically(filesUi);
			}

			/// <summary>
			/// Обработчик загрузки.
			/// </summary>
			private void OnLoadUi()
			{
				// The shared serial port settings are loaded at most once, before the option
				// group, so that port choices restored from the group can use them.
				GsgUi.Remote.Common.ComPortSelectionLogic.GlobalSettings.LoadFromStringOnce(AppSettings.DataRecorder.SerialPortsSettings.Value);
				AppSettings.LoadSettingGroup(this.uiSettingsGroupWrapper.SettingsGroup);
			}

			/// <summary>
			/// Обработчик сохранения.
			/// </summary>
			private void OnSaveUi()
			{
				// Saves the option group, then stores the shared serial port settings as a string
				// in the application settings.
				AppSettings.SaveSettingGroup(this.uiSettingsGroupWrapper.SettingsGroup);
				AppSettings.DataRecorder.SerialPortsSettings.Value = GsgUi.Remote.Common.ComPortSelectionLogic.GlobalSettings.SaveToString();
			}

			/// <summary>
			/// Обновление элементов управления.
			/// </summary>
			private void OnUpdateUi()
			{
				// The GSG and receiver blocks update first. The other blocks take those two
				// checked states, not their enabled states, as inputs.
				this.gsgControls.UpdateControlsState();
				this.rxControls.UpdateControlsState();

				this.redirectUi.UpdateControlsState(this.gsgControls.EnableGsgRecording.Checked, this.rxControls.chboxReceiver.Checked);
				this.dataUi.UpdateControlsState(this.gsgControls.EnableGsgRecording.Checked, this.rxControls.chboxReceiver.Checked);
				this.filesUi.UpdateControlsState(this.gsgControls.EnableGsgRecording.Checked, this.rxControls.chboxReceiver.Checked);
			}

			/// <summary>
			/// Получить выбранные RSG поля.
			/// </summary>
			/// <returns></returns>
			public List<RsgLogFieldType> GetSelectedRsgFields()
			{
				// Reads the ticked fields straight from the RSG field controls each time it is
				// called.
				return gsgControls.rsgFieldsLogic.GetSelectedRsgFields();
			}

			/// <summary>
			/// Строка ресурса ГСГ.
			/// </summary>
			public string GetGsgResource()
			{
				// The same string is checked for emptiness by GsgTaskPrepare and compared with the
				// RSG target by ReceiverTaskPrepare.
				return this.gsgControls.ConnectionSelectionLogic.ConnectionString;
			}

			/// <summary>
			/// Элементы управления GSG.
			/// </summary>
			public class GsgControls
			{
				/// <summary>
				/// Запись с устройства ГСГ.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox EnableGsgRecording;
				/// <summary>
				/// Логика выбора подключения.
				/// </summary>
				[UiConfigParam]
				public readonly ConnectionSelectionLineControlLogic ConnectionSelectionLogic;
				/// <summary>
				/// Флаг перезапуска сценария при старте записи.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox RestartScenario;
				/// <summary>
				/// Флаг остановка сценария при окончании записи.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox StopScenario;
				/// <summary>
				/// Запись данных навигационного сообщения.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox RecordRinexNavigation;
				/// <summary>
				/// Запись данных наблюдений.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox RecordRinexObservation;
				/// <summary>
				/// Панель для записи продолжительности и опционального флага записи всего сценария.
				/// </summary>
				private TableLayoutPanel obsDurationPanel;
				/// <summary>
				/// Начало записи наблюдИений.
				/// </summary>
				[UiConfigParam]
				public readonly NumericCtrl ObservationsRecStart;
				/// <summary>
				/// Флаг записи всего сценария.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox ObsRecordWholeScenDuration;
				/// <summary>
				/// Продолжительность записи наблюдений.
				/// </summary>
				[UiConfigParam]
				public readonly NumericCtrl ObservationsRecDuration;
				/// <summary>
				/// Частота записи наблюдений.
				/// </summary>
				[UiConfigParam]
				public readonly NumericCtrl ObservationsInterval;
				/// <summary>
				/// Запись данных RSG.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox recordRsgData;
				/// <summary>
				/// Авто-логика для списка полей RSG.
				/// </summary>
				public readonly RsgFieldsControls rsgFieldsLogic;

				/// <summary>
				/// Запись логов спутников.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox enableSatLog;

				/// <summary>
				/// Запись навигационного сообщения от ГСГ.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox enableNavMessageLog;

				/// <summary>
				/// Запись данных навигационного без декодирования, чтобы экономить ресурсы.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox dontdecodeNavMessages;

				/// <summary>
				/// Конструктор.
				/// </summary>
				/// <param name="uiTracker"></param>
				/// <param name="container"></param>
				public GsgControls(TupleControlConfigurator2 uiTracker, FieldTupleControl container)
				{
					// The indent pushed after the title is popped only at the end of this
					// constructor, so every GSG option below sits under the GSG title. The inner
					// push and pop pairs nest one level deeper.
					EnableGsgRecording = container.AddTitleCheckBox(GsgUiTranslation.RecorderGsgUnit());
					container.PushIndent();
					{
						ConnectionSelectionLogic = ConnectionSelectionLineControlLogic.CreateInFieldTupleControl(container, GsgUiTranslation.RecorderVisaResourceAddress());
						ConnectionSelectionLogic.SelectionChanged += uiTracker.OnChanged;
						RestartScenario = container.AddCheckBox(GsgUiTranslation.RecorderRestartScenarioAtBeginning());
						StopScenario = container.AddCheckBox(GsgUiTranslation.RecorderStopScenarioAtTheEnd());
					}

					// The limits are given in seconds: 32 days is 2,764,800, one minute is 60 and
					// one hour is 3,600.
					var obsRecStartSpec = new ValueDescription(UnitsOfMeasure.Seconds, 0, 0.0, TimeSpan.FromDays(32).TotalSeconds, 1);
					var obsRecDurationSpec = new ValueDescription(UnitsOfMeasure.Seconds, TimeSpan.FromMinutes(1).TotalSeconds, 1.0, TimeSpan.FromDays(32).TotalSeconds, 1);
					var obsIntSpec = new ValueDescription(UnitsOfMeasure.Seconds, 1.0, 1.0, TimeSpan.FromHours(1).TotalSeconds, 1);

					RecordRinexNavigation = container.AddTitleCheckBox(GsgUiTranslation.RecorderNavigationData());

					RecordRinexObservation = container.AddTitleCheckBox(GsgUiTranslation.RecorderObservations());
					container.PushIndent();
					{
						ObservationsRecStart = container.AddNumeric(GsgUiTranslation.RecorderObservationsStart(), obsRecStartSpec, true, false);

						// Duration and the whole-scenario box share one row. The numeric control
						// takes the remaining width and the checkbox sizes itself.
						ObservationsRecDuration = new NumericCtrl {Anchor = AnchorStyles.Left | AnchorStyles.Right};
						UnitsDisplayUtils.ConfigureNumericControl(ObservationsRecDuration, obsRecDurationSpec, null);
						ObsRecordWholeScenDuration = new CheckBox
						{
							Text = GsgUiTranslation.RecorderObservationsDurationScenarioLength(),
							AutoSize = true,
							Anchor = AnchorStyles.Right
						};

						obsDurationPanel = new TableLayoutPanel()
						{
							ColumnCount = 2,
							RowCount = 1,
							AutoSize = true,
							Anchor = AnchorStyles.Left | AnchorStyles.Right,
							Margin = Padding.Empty
						};
						obsDurationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
						obsDurationPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
						obsDurationPanel.Controls.Add(ObservationsRecDuration);
						obsDurationPanel.Controls.Add(ObsRecordWholeScenDuration);

						// Both changes notify the tracker, so the duration field is enabled or
						// disabled as soon as the box is toggled.
						ObservationsRecDuration.ValueChanged += uiTracker.OnChanged;
						ObsRecordWholeScenDuration.CheckedChanged += uiTracker.OnChanged;

						container.AddControl(GsgUiTranslation.RecorderObservationsDuration(), obsDurationPanel);

						ObservationsInterval = container.AddNumeric(GsgUiTranslation.RecorderObservationsInterval(), obsIntSpec, false, false);
					}
					container.PopIndent();

					recordRsgData = container.AddTitleCheckBox(GsgUiTranslation.RecorderRsgData());
					container.PushIndent();
					{
						this.rsgFieldsLogic = new RsgFieldsControls(container, uiTracker);
					}
					container.PopIndent();

					enableSatLog = container.AddTitleCheckBox(GsgUiTranslation.RecorderSatellitesData());
					enableNavMessageLog = container.AddTitleCheckBox(GsgUiTranslation.RecorderNavMessageData());
					container.PushIndent();
					{
						dontdecodeNavMessages = container.AddCheckBox(GsgUiTranslation.RecorderNavMessageDontDecode());
					}
					container.PopIndent();

					container.PopIndent();
					container.AddSeparator();
				}

				/// <summary>
				/// Обновление состояния элементов управления.
				/// </summary>
				public void UpdateControlsState()
				{
					// Every GSG option depends on EnableGsgRecording. Observation settings also
					// need RINEX observation to be active, and RSG fields need RSG recording to be
					// active.
					bool enabled = EnableGsgRecording.Checked;
					this.ConnectionSelectionLogic.Enabled = enabled;
					this.RestartScenario.Enabled = this.StopScenario.Enabled = enabled;

					this.RecordRinexNavigation.Enabled = enabled;
					this.RecordRinexObservation.Enabled = enabled;
					bool isObsRecordActive = this.RecordRinexObservation.Checked && this.RecordRinexObservation.Enabled;
					this.ObservationsRecStart.Enabled = this.obsDurationPanel.Enabled = this.ObservationsInterval.Enabled = isObsRecordActive;
					// A ticked whole-scenario box disables the duration field even when
					// observation recording is active, because the duration is then sent as -1.
					this.ObservationsRecDuration.Enabled = this.ObsRecordWholeScenDuration.Checked ? false : isObsRecordActive; // задизабленить при включенном флаге захвата всех

					this.recordRsgData.Enabled = enabled;
					this.rsgFieldsLogic.Enabled = this.recordRsgData.Checked && this.recordRsgData.Enabled;
					this.enableSatLog.Enabled = enabled;
					this.enableNavMessageLog.Enabled = enabled;
					// Raw output is offered only while navigation message logging is active.
					this.dontdecodeNavMessages.Enabled = this.enableNavMessageLog.Enabled && this.enableNavMessageLog.Checked;
				}
			}

			/// <summary>
			/// Элементы управления для приемника.
			/// </summary>
			public class RxControls
			{
				/// <summary>
				/// Запись с устройтсва по протоколу NMEA.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox chboxReceiver;
				/// <summary>
				///  Управление окном последовательного порта для включения записи с NMEA-приемника.
				/// </summary>
				[UiConfigParam]
				public readonly ComPortSelectionLogic comPortSelectionLogic;
				/// <summary>
				/// Тип микросхемы NMEA-приемника.
				/// </summary>
				[UiConfigParam]
				public readonly ComboBinder<ReceiverRecordSource.Chip> rxTypeComboBinder;
				/// <summary>
				/// Окно выбора типа микросхемы.
				/// </summary>
				private readonly ComboBox comboBoxReceiverChip;

				/// <summary>
				/// Конструктор.
				/// </summary>
				/// <param name="uiTracker"></param>
				/// <param name="container"></param>
				public RxControls(TupleControlConfigurator2 uiTracker, FieldTupleControl container)
				{
					// compreceiver
					chboxReceiver = container.AddTitleCheckBox(GsgUiTranslation.RecorderReceiver());
					// Port and chip options are indented under the receiver title and are enabled
					// only while the title checkbox is ticked.
					container.PushIndent();
					{
						comPortSelectionLogic = ComPortSelectionLogic.CreateInFieldTupleControl(container, GsgUiTranslation.RecorderSerialPort(), null);
						comPortSelectionLogic.Changed += uiTracker.OnChanged;

						comboBoxReceiverChip = container.AddComboBox(GsgUiTranslation.RecorderReceiverChip());
						// These two item texts must match the dictionary values in the binder
						// below, because the binder maps chip values to combo box text.
						comboBoxReceiverChip.Items.Add("SiRF");
						comboBoxReceiverChip.Items.Add(GsgUiTranslation.RecorderReceiverChipOther());
					}
					container.PopIndent();
					container.AddSeparator();

					// Binds the chip enum to the combo box, so GetCurrent in ReceiverTaskPrepare
					// returns the selected chip.
					this.rxTypeComboBinder = new ComboBinder<ReceiverRecordSource.Chip>(
						comboBoxReceiverChip, new Dictionary<ReceiverRecordSource.Chip, string>
						{
							{ReceiverRecordSource.Chip.SiRF, "SiRF"},
							{ReceiverRecordSource.Chip.Other, GsgUiTranslation.RecorderReceiverChipOther()}
						},
						container.BindingContext
					);
				}

				/// <summary>
				/// Обновление доступности.
				/// </summary>
				public void UpdateControlsState()
				{
					// Only the checked state of the receiver title is used here; the receiver
					// block has no parent option above it.
					bool enabled = chboxReceiver.Checked;
					comPortSelectionLogic.Enabled = enabled;
					comboBoxReceiverChip.Enabled = enabled;
				}
			}

			/// <summary>
			/// Опции для перенаправления данных.
			/// </summary>
			public class DataRedirectionUi
			{
				// Перенаправление данных GSG
				/// <summary>
				/// Заголовок опций перенаправления данных GSG.
				/// </summary>
				private readonly Control gsgRedirTitle;
				/// <summary>
				///  Записывать и перенаправлять в COM-порт NMEA-данные со всех подключенных к GSG NMEA-приёмников.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox RedirectGsgNmea;
				/// <summary>
				/// Логика configuring COM-порт для перенаправления NMEA-данных с устройства GSG.
				/// </summary>
				[UiConfigParam]
				public readonly ComPortSelectionLogic RedirectGsgNmeaPortLogic;

				// Перенаправление данных приемника
				/// <summary>
				/// Заголовок.
				/// </summary>
				private readonly Control rxRedirTitle;
				/// <summary>
				/// Перенаправлять данные в COM-порт.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox chboxReceiverRedirectToSerial;
				/// <summary>
				/// Конфигурация COM-порт для перенаправления данных.
				/// </summary>
				[UiConfigParam]
				public readonly ComPortSelectionLogic cboxReceiverRedirectSerialPortLogic;
				/// <summary>
				///  Захватывать данные с устройства в реальном времени перенаправлять в устройство GSG, и далее, в РСГ.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox checkBoxRedirectRxToGsg;
				/// <summary>
				/// Логика для управления VISA-целью.
				/// </summary>
				[UiConfigParam]
				public readonly ConnectionSelectionLineControlLogic textBoxRsgRedirectionTargetDeviceLogic;

				/// <summary>
				/// Положение.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox checkBoxRedirectPosition;

				/// <summary>
				/// флаг переадресации SOG.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox checkBoxRedirectSog;

				/// <summary>
				/// флаг Передавать предопределенную высоту в RSG.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox checkBoxNoGgaAvailable;

				/// <summary>
				/// Предопределенная высота.
				/// </summary>
				[UiConfigParam]
				public readonly NumericCtrl numericPredefinedHeightForRedirectionToRsg;

				/// <summary>
				/// Конструктор.
				/// </summary>
				/// <param name="uiTracker"></param>
				/// <param name="container"></param>
				public DataRedirectionUi(TupleControlConfigurator2 uiTracker, FieldTupleControl container)
				{
					// gsg redir
					container.AddControls(gsgRedirTitle = CreateTitle(container, GsgUiTranslation.RecorderGsgNmeaDataRedirection()));
					// GSG NMEA redirection comes first, then receiver serial redirection, then
					// receiver-to-RSG redirection with its sub-options.
					container.PushIndent();
					{
						RedirectGsgNmea = container.AddCheckBox(GsgUiTranslation.RecorderRedirectOutputToSerialPort());
						RedirectGsgNmeaPortLogic = ComPortSelectionLogic.CreateInFieldTupleControl(container, GsgUiTranslation.RecorderSerialPort(), null);
						RedirectGsgNmeaPortLogic.Changed += uiTracker.OnChanged;
					}
					container.PopIndent();

					// rx redir
					container.AddControls(rxRedirTitle = CreateTitle(container, GsgUiTranslation.RecorderReceiverDataRedirection()));
					container.PushIndent();
					{
						chboxReceiverRedirectToSerial = container.AddCheckBox(GsgUiTranslation.RecorderRedirectOutputToSerialPort());
						container.PushIndent();
						{
							cboxReceiverRedirectSerialPortLogic = ComPortSelectionLogic.CreateInFieldTupleControl(container, GsgUiTranslation.RecorderSerialPort(), null);
						}
						container.PopIndent();
					}
					container.PopIndent();

					container.PushIndent();
					{
						checkBoxRedirectRxToGsg = container.AddCheckBox(GsgUiTranslation.RecorderRedirectToRsg());
						container.PushIndent();
						{
							textBoxRsgRedirectionTargetDeviceLogic = ConnectionSelectionLineControlLogic.CreateInFieldTupleControl(container, GsgUiTranslation.RecorderVisaResourceAddress());
							checkBoxRedirectPosition = container.AddCheckBox(GsgUiTranslation.RecorderRedirectToRsgPosition());
							checkBoxRedirectSog = container.AddCheckBox(GsgUiTranslation.RecorderRedirectToRsgSog());

							checkBoxNoGgaAvailable = container.AddCheckBox(GsgUiTranslation.RecorderSendPredefinedHeight());
							GlobalToolTip.Add(checkBoxNoGgaAvailable, GsgUiTranslation.RecorderSendPredefinedHeightToolTip());

							// Uses the RSG altitude description for its range and units, so the
							// predefined height stays within what RSG accepts.
							numericPredefinedHeightForRedirectionToRsg = container.AddNumeric(GsgUiTranslation.AltitudeAboveEllipsoid(), RsgParametersDesc.Altitude, true, false);
							GlobalToolTip.Add(numericPredefinedHeightForRedirectionToRsg, GsgUiTranslation.RecorderSendPredefinedHeightToolTip());
						}
						container.PopIndent();
					}
					container.PopIndent();
					container.PopIndent();
					container.AddSeparator();
				}

				/// <summary>
				/// Обновить состояние элементов управления.
				/// </summary>
				/// <param name="gsgEnabled"></param>
				/// <param name="rxEnabled"></param>
				public void UpdateControlsState(bool gsgEnabled, bool rxEnabled)
				{
					// GSG redirection follows GSG recording; its port control also needs the
					// redirection box to be active.
					gsgRedirTitle.Enabled = gsgEnabled;
					RedirectGsgNmea.Enabled = gsgEnabled;
					RedirectGsgNmeaPortLogic.Enabled = RedirectGsgNmea.Checked && RedirectGsgNmea.Enabled;

					rxRedirTitle.Enabled = rxEnabled;
					chboxReceiverRedirectToSerial.Enabled = rxEnabled;
					var isRxRedirectChboxActive = chboxReceiverRedirectToSerial.Checked && chboxReceiverRedirectToSerial.Enabled;
					this.cboxReceiverRedirectSerialPortLogic.Enabled = isRxRedirectChboxActive;

					// All receiver redirection options follow the receiver checkbox. The RSG
					// sub-options also need the RSG redirection box to be active.
					checkBoxRedirectRxToGsg.Enabled = rxEnabled;
					var isRedirectRxActive = checkBoxRedirectRxToGsg.Checked && checkBoxRedirectRxToGsg.Enabled;
					this.checkBoxRedirectPosition.Enabled = this.textBoxRsgRedirectionTargetDeviceLogic.Enabled =
						this.checkBoxRedirectSog.Enabled = this.checkBoxNoGgaAvailable.Enabled = isRedirectRxActive;
					// The predefined height is editable only when position is redirected and the
					// predefined height option is active.
					this.numericPredefinedHeightForRedirectionToRsg.Enabled = this.checkBoxRedirectPosition.IsActive() && this.checkBoxNoGgaAvailable.IsActive();
				}
			}

			/// <summary>
			/// Анализ данных.
			/// </summary>
			public class DataAnalysisUi
			{
				/// <summary>
				/// Заголовок.
				/// </summary>
				private readonly Control titleCtl;

				/// <summary>
				/// Cчитать ошибки позиционирования
				/// </summary>
				[UiConfigParam(true)]
				public readonly CheckBox CalculatePositionErrors;

				/// <summary>
				/// Конструктор.
				/// </summary>
				/// <param name="uiTracker"></param>
				/// <param name="container"></param>
				public DataAnalysisUi(TupleControlConfigurator2 uiTracker, FieldTupleControl container)
				{
					// A single option, under a bold title that is enabled and disabled together
					// with it.
					container.AddControls(titleCtl = CreateTitle(container, GsgUiTranslation.RecorderDataAnalysis()));
					container.PushIndent();
					{
						CalculatePositionErrors = container.AddCheckBox(GsgUiTranslation.RecorderPositionErrors());
					}
					container.PopIndent();
					container.AddSeparator();
				}

				/// <summary>
				/// Обновить состояние элементов управления.
				/// </summary>
				/// <param name="gsgEnabled"></param>
				/// <param name="rxEnabled"></param>
				public void UpdateControlsState(bool gsgEnabled, bool rxEnabled)
				{
					// Position errors compare the two channels, so the option is available only
					// when both GSG and receiver recording are checked.
					var isEnabled = gsgEnabled && rxEnabled;
					this.titleCtl.Enabled = isEnabled;
					this.CalculatePositionErrors.Enabled = isEnabled;
				}
			}

			/// <summary>
			/// Сохранение данных в файл.
			/// </summary>
			public class FilesUi
			{
				/// <summary>
				/// Записывать данные в файловую систему.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox EnableSaving;
				/// <summary>
				/// Логика выбранного выходного каталога.
				/// </summary>
				[UiConfigParam]
				public readonly DirectorySelectionLineLogic OutputDirectoryLogic;
				/// <summary>
				/// Создавать подкаталоги для каждой записи.
				/// </summary>
				[UiConfigParam]
				public readonly CheckBox CreateSubfolders;
				/// <summary>
				/// Панель с кнопками под данными приемника.
				/// </summary>
				private readonly TableLayoutPanel rxFilesActionsPanel;
				/// <summary>
				/// Кнопка, чтобы открыть RX NMEA в редакторе.
				/// </summary>
				private readonly Button openRxNmeaInTrajEditor;
				/// <summary>
				/// Кнопка, чтобы открыть RX NMEA в генераторе.
				/// </summary>
				private readonly Button openRxNmeaInScenGenerator;

				/// <summary>
				/// Доступен ли вывод по каналу приемника.
				/// </summary>
				private bool rxEnabled;
				/// <summary>
				/// Доступен ли вывод по GSG каналу.
				/// </summary>
				private bool gsgEnabled;

				/// <summary>
				/// последние сохраненные пути.
				/// </summary>
				private RecordOutputPaths latestRecordOutputPaths;

				/// <summary>
				/// Конструктор.
				/// </summary>
				/// <param name="uiTracker"></param>
				/// <param name="container"></param>
				/// <param name="toolTip"></param>
				public FilesUi(TupleControlConfigurator2 uiTracker, FieldTupleControl container, ToolTip toolTip)
				{
					// The output directory and subfolder options are indented under the saving
					// checkbox.
					EnableSaving = container.AddTitleCheckBox(GsgUiTranslation.RecorderSaveDataToFileSystem());
					container.PushIndent();
					{
						OutputDirectoryLogic = DirectorySelectionLineLogic.CreateInFieldTupleControl(container, GsgUiTranslation.RecorderOutputDir());
						OutputDirectoryLogic.SelectionChanged += uiTracker.OnChanged;
						CreateSubfolders = container.AddCheckBox(GsgUiTranslation.RecorderCreateSubfolders());
					}
					container.PopIndent();

					container.PushIndent();
					{
						// rx files actions
						rxFilesActionsPanel = new TableLayoutPanel();
						rxFilesActionsPanel.Margin = Padding.Empty;
						rxFilesActionsPanel.AutoSize = true;
						// The buttons show only an image; the tool tips set below give their
						// meaning.
						this.openRxNmeaInTrajEditor = new Button
						{
							AutoSize = true,
							Anchor = AnchorStyles.Left | AnchorStyles.Right,
							Image = Resources.icoTrajectoryEditor16x16,
							TextImageRelation = TextImageRelation.ImageBeforeText
						};
						this.openRxNmeaInScenGenerator = new Button
						{
							AutoSize = true,
							Anchor = AnchorStyles.Left | AnchorStyles.Right,
							Image = Resources.icoScenarioGenerator16x16,
							TextImageRelation = TextImageRelation.ImageBeforeText
						};

						toolTip.SetToolTip(openRxNmeaInTrajEditor, GsgUiTranslation.OpenInTrajectoryEditor());
						toolTip.SetToolTip(openRxNmeaInScenGenerator, GsgUiTranslation.OpenInScenarioGenerator());

						// The panel stays disabled until a run provides a receiver NMEA path.
						this.rxFilesActionsPanel.Enabled = false;
						this.openRxNmeaInScenGenerator.Click += (this.OnButtonClick);
						this.openRxNmeaInTrajEditor.Click += (this.OnButtonClick);

						rxFilesActionsPanel.RowCount = 1;
						rxFilesActionsPanel.ColumnCount = 2;
						rxFilesActionsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
						rxFilesActionsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
						rxFilesActionsPanel.Controls.Add(this.openRxNmeaInTrajEditor, 0, 0);
						rxFilesActionsPanel.Controls.Add(this.openRxNmeaInScenGenerator, 1, 0);
						rxFilesActionsPanel.Dock = DockStyle.Fill;
						rxFilesActionsPanel.MaximumSize = new Size(rxFilesActionsPanel.MaximumSize.Width, 80);

						container.AddControl(GsgUiTranslation.RecorderActionsWithReceiverData(), rxFilesActionsPanel);
					}
					container.PopIndent();
				}

				/// <summary>
				/// Обработчик нажатия кнопки.
				/// </summary>
				private void OnButtonClick(object sender, EventArgs e)
				{
					// Both buttons share one handler, which tells them apart by reference. Each
					// opens the last run's receiver NMEA log, and does nothing if there is no such
					// path.
					if (ReferenceEquals(sender, openRxNmeaInTrajEditor))
					{
						if (this.latestRecordOutputPaths != null && this.latestRecordOutputPaths.RxNmeaLog != null)
						{
							GsgUiServices.OpenFile(this.latestRecordOutputPaths.RxNmeaLog);
						}
					}
					else if (ReferenceEquals(sender, openRxNmeaInScenGenerator))
					{
						if (this.latestRecordOutputPaths != null && this.latestRecordOutputPaths.RxNmeaLog != null)
						{
							GsgUiServices.OpenScenarioGenerator(this.latestRecordOutputPaths.RxNmeaLog);
						}
					}
				}

				/// <summary>
				/// Обновление состояния элементов управления.
				/// </summary>
				public void UpdateControlsState(bool gsgEnabled, bool rxEnabled)
				{
					// Stores the channel flags so that SetRecordingOutputsInfo can apply the same
					// rules later without them.
					this.gsgEnabled = gsgEnabled;
					this.rxEnabled = rxEnabled;
					this.DoUpdateControlsState();
				}

				internal void SetRecordingOutputsInfo(RecordOutputPaths latestRecordOutputPaths)
				{
					// Called at each start. With saving off, RxNmeaLog is null and the receiver
					// action buttons become disabled.
					this.latestRecordOutputPaths = latestRecordOutputPaths;
					this.DoUpdateControlsState();
				}

				private void DoUpdateControlsState()
				{
					// Saving is offered when either channel is checked. The receiver buttons also
					// need a receiver NMEA path from the last start.
					var enabled = gsgEnabled || rxEnabled;
					this.EnableSaving.Enabled = enabled;
					var isEnabled = this.EnableSaving.Checked && EnableSaving.Enabled; 
					OutputDirectoryLogic.Enabled = isEnabled;
					this.CreateSubfolders.Enabled = isEnabled;

					this.rxFilesActionsPanel.Enabled = rxEnabled && latestRecordOutputPaths != null && latestRecordOutputPaths.RxNmeaLog != null;
				}
			}

		}

		/// <summary>
		/// Базовая настройка потока GSG или приемник.
		/// </summary>
		private class BasicStreamSettings
		{
			/// <summary>
			/// Пусть до выходного файла.
			/// </summary>
			public string OutputFilePath;
			/// <summary>
			/// Окно содержащее текст.
			/// </summary>
			public TextBoxBase TextControl;
			/// <summary>
			/// Порт для redirect.
			/// </summary>
			public string RedirectComPort;
			/// <summary>
			/// Кастомный сине, если не используется выходной файл или текст.
			/// </summary>
			public IRecordSink CustomSink;
			/// <summary>
			/// Используется ли данная настройка.
			/// </summary>
			public bool IsUsed
			{
				// One target is enough. For example, satellite settings with only a text box are
				// in use, and the empty settings returned for a disabled stream are not.
				get { return OutputFilePath != null || TextControl != null || RedirectComPort != null || (CustomSink != null); }
			}
			/// <summary>
			/// if BasicStreamSettings.TextControl != null, this variable allows overriding maximum lines count, which is 10000 by default.
			/// Null - do not override.
			/// </summary>
			public int? TextControlMaxLinesCountOverride = null;
		}
		/// <summary>
		/// Настройки потока RSG.
		/// </summary>
		private class RsgStreamSettings : BasicStreamSettings
		{
			/// <summary>
			/// Использовать режим совместимости, -- только один тип записей RSG.
			/// </summary>
			public bool CompatibilityMode;

			/// <summary>
			/// Какие типы RSG данных записывать.
			/// </summary> 
			public GsgUnitRecordSource.RsgType RecordTypes;

			/// <summary>
			/// Какие поля RSG записывать.
			/// </summary>
			public List<RsgLogFieldType> fieldsToInclude;
		}
		/// <summary>
		/// Настройки потока NMEA сообщений.
		/// </summary>
		private class NavMsgStreamSettings : BasicStreamSettings
		{
			/// <summary>
			/// Не декодировать данные навигационного сообщения, а просто логировать их для экономии памяти и ЦП.
			/// </summary>
			public bool DontDecodeData;
		}
		#endregion

		/// <summary>
		/// Пути к записываемым файлам.
		/// </summary>
		internal class RecordOutputPaths
		{
			/// <summary>
			/// Путь к записываемом файлу.
			/// </summary>
			public string GsgNmeaLog;
			/// <summary>
			/// Путь к записываемом файлу.
			/// </summary>
			public string RxNmeaLog;
			/// <summary>
			/// Путь к записываемом файлу.
			/// </summary>
			public string RinexFilesDir;
			/// <summary>
			/// Путь к записываемом файлу.
			/// </summary>
			public string RsgData;
			/// <summary>
			/// записываемый файл.
			/// </summary>
			public string SatData;
			/// <summary>
			/// записываемый файл.
			/// </summary>
			public string NavMsgData;
			/// <summary>
			/// записываемый файл.
			/// </summary>
			public string PositionErrors;
		}

		/// <summary>
		/// Custom sink for GSG NMEA data.
		/// </summary>
		private class GsgNmeaSink : IRecordSink
		{
			/// <summary>
			/// The sink writes into the form's GSG log and GSG task.
			/// </summary>
			private FormRecorder mainForm;

			public GsgNmeaSink(FormRecorder mainForm)
			{
				this.mainForm = mainForm;
			}

			#region IRecordSink
			/// <summary>
			/// Empty text is ignored. Text from other threads is marshalled to the UI thread with a
			/// waiting Invoke before the log and the trajectory are touched.
			/// </summary>
			public void Send(string textData)
			{
				if (string.IsNullOrEmpty(textData))
				{
					return;
				}
				if (mainForm.InvokeRequired)
				{
					mainForm.Invoke((MethodInvoker)(() => { Send(textData); }));
					return;
				}

				// Marks that the GSG has produced data for this run; Task.Clear resets the flag at
				// the next start.
				this.mainForm.gsgTask.somethingRecorded = this.mainForm.gsgTask.somethingRecorded || !string.IsNullOrEmpty(textData);
				this.mainForm.gsgLogLogic.AddText(textData);

				// Splits on newline and drops empty entries, so blank lines never reach the
				// trackers.
				List<string> nmeaStrings = new List<string>(textData.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));

				mainForm.gsgTask.FeedNmea(nmeaStrings);
			}

			/// <summary>
			/// The sink holds no buffer and no handle, so Process and Dispose have nothing to do.
			/// </summary>
			public void Process()
			{
			}

			public void Dispose()
			{
			}
			#endregion
		}
	}
}
