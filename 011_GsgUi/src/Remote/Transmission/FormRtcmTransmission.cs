using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using TortaNia.BaseTypes;
using WelleVia.Editors.Scenario;
using WelleVia.Remote;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Recorder;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Remote.Common;
using GsgUi.Remote.Connections;
using GsgUi.Translation;

namespace GsgUi.Remote.Transmission
{
    /// <summary>
    /// Runs the scenario on a unit and passes the RTCM data it produces, after an optional delay,
    /// to a serial port, an NTRIP caster and/or a binary file. The base station settings show the
    /// RTCM configuration of the unit's scenario; the message types checked there are the ones
    /// the caster announces.
    /// </summary>
    public class FormRtcmTransmission : FormBase
    {
        private ConnectionSelectionLineControlLogic deviceLogic;
        private NumericCtrl numericPollingInterval;
        private NumericCtrl numericDelay;
        private CheckBox checkBoxSerialPort;
        private ComPortSelectionLogic comPortLogic;
        private CheckBox checkBoxNtrip;
        private NumericCtrl numericNtripPort;
        private CheckBox checkBoxNtripExternal;
        private CheckBox checkBoxFile;
        private FileSelectionLineLogic fileLogic;
        private BaseStationSettings baseStationSettings;
        private Button buttonStartStop;
        private Label labelStatus;

        private RecordTask2 recordTask;

        public FormRtcmTransmission() : base(true)
        {
            InitializeComponent();

            var connection = RemoteClassFactory.GetConnectionManager().GetActiveConnection();
            if (connection != null)
                deviceLogic.SelectedObj = connection.GetAddress();
            UpdateControlsEnableState();
        }

        private void InitializeComponent()
        {
            var fields = new FieldTupleControl { Dock = DockStyle.Fill };
            deviceLogic = ConnectionSelectionLineControlLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.RecorderGsgUnit());
            numericPollingInterval = fields.AddNumeric(GsgUiTranslation.labelPollingInterval() + ", s", 1, 0.1, 60, 1);
            numericDelay = fields.AddNumeric(GsgUiTranslation.labelRtcmDelay() + ", s", 0, 0, 3600, 1);

            checkBoxSerialPort = fields.AddCheckBox(GsgUiTranslation.RecorderRedirectOutputToSerialPort());
            fields.PushIndent();
            comPortLogic = ComPortSelectionLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.RecorderSerialPort());
            fields.PopIndent();

            checkBoxNtrip = fields.AddCheckBox(GsgUiTranslation.RtcmNtripServerCaster());
            fields.PushIndent();
            numericNtripPort = fields.AddNumeric(GsgUiTranslation.RtcmNtripCasterPort(), 2101, 1, 65535, 0);
            checkBoxNtripExternal = fields.AddCheckBox(GsgUiTranslation.RtcmNtripAcceptExternalConnections());
            fields.PopIndent();

            checkBoxFile = fields.AddCheckBox(GsgUiTranslation.RecorderOutputFile());
            fields.PushIndent();
            fileLogic = FileSelectionLineLogic.CreateInFieldTupleControl(fields, null, FileSelectionLineLogic.DialogMode.Save);
            fileLogic.Filter = "RTCM (*.rtcm)|*.rtcm|" + GsgUiTranslation.FilesFilterAll() + " (*.*)|*.*";
            fileLogic.DefaultExtensionForSaveDialog = "rtcm";
            fileLogic.OverwritePrompt = true;
            fields.PopIndent();

            foreach (var checkBox in new[] { checkBoxSerialPort, checkBoxNtrip, checkBoxFile })
                checkBox.CheckedChanged += (o, e) => UpdateControlsEnableState();

            baseStationSettings = new BaseStationSettings { Dock = DockStyle.Right };
            baseStationSettings.Localize();

            buttonStartStop = new Button { Name = "buttonStartStop", Width = 100, Dock = DockStyle.Right };
            buttonStartStop.Click += OnStartStop;
            labelStatus = new Label { Name = "labelStatus", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(3) };
            bottom.Controls.Add(labelStatus);
            bottom.Controls.Add(buttonStartStop);

            Controls.Add(fields);
            Controls.Add(baseStationSettings);
            Controls.Add(bottom);
            Text = GsgUiTranslation.TitleRtcmTransmission();
            ClientSize = new Size(1020, 480);
            FormClosing += (o, e) => Stop();
        }

        private bool IsRunning
        {
            get { return recordTask != null; }
        }

        private void UpdateControlsEnableState()
        {
            bool idle = !IsRunning;
            deviceLogic.Enabled = idle;
            numericPollingInterval.Enabled = numericDelay.Enabled = idle;
            checkBoxSerialPort.Enabled = checkBoxNtrip.Enabled = checkBoxFile.Enabled = idle;
            comPortLogic.Enabled = idle && checkBoxSerialPort.Checked;
            numericNtripPort.Enabled = checkBoxNtripExternal.Enabled = idle && checkBoxNtrip.Checked;
            fileLogic.Enabled = idle && checkBoxFile.Checked;
            baseStationSettings.Enabled = idle;
            buttonStartStop.Text = idle ? CommonTranslation.Start() : CommonTranslation.Stop();
        }

        private void OnStartStop(object sender, EventArgs e)
        {
            if (IsRunning)
                Stop();
            else
                Start();
            UpdateControlsEnableState();
        }

        /// <summary>
        /// Shows the RTCM configuration and base station position of the scenario selected on the
        /// unit. A failure is reported and the settings shown are kept.
        /// </summary>
        private void ReadRtcmConfig(string address)
        {
            var unit = new GsgUnit(address);
            try
            {
                unit.Connect(AppSettings.Remote.ConnectionTimeOut.Value);
                var scenario = new ScenParamsManager();
                scenario.LoadScenarioFileContents(unit.ReadFileContent("scenarios", unit.GetSelectedScenarioFileNameWithExt()));
                if (scenario.BaseStationParams.IsOn)
                    baseStationSettings.SetRtcmParams(scenario.BaseStationParams.Version, scenario.BaseStationParams.Types);
                var position = scenario.BaseStationPos;
                if (position.IsOn)
                    baseStationSettings.SetGeoPoint(new GisGeoPoint(position.Latitude, position.Longitude, position.Elevation));
            }
            catch (Exception ex)
            {
                MsgBox.Warning(this, MsgBox.CombineExceptionWithDescription(ex, GsgUiTranslation.RtcmErrorRtcmConfigQuery()));
            }
            finally
            {
                unit.Disconnect();
            }
        }

        private void Start()
        {
            string address = deviceLogic.ConnectionString ?? deviceLogic.CurrentText.Trim();
            if (address.Length == 0)
            {
                MsgBox.Error(this, GsgUiTranslation.RecorderErrDeviceVisaAddressIsNotSpecified());
                return;
            }
            if (checkBoxSerialPort.Checked && comPortLogic.CurrentComPortSelection == null)
            {
                MsgBox.Error(this, GsgUiTranslation.RecorderErrNoSerialPortSelected());
                return;
            }

            Cursor = Cursors.WaitCursor;
            ReadRtcmConfig(address);
            var sinks = new List<IRecordSink>();
            try
            {
                // The unit gives the RTCM data as hex text; each sink writes the bytes.
                if (checkBoxSerialPort.Checked)
                {
                    var port = comPortLogic.CurrentComPortSelection;
                    sinks.Add(new ComPortSink(port.Port, port.Settings, true));
                }
                if (checkBoxNtrip.Checked)
                {
                    var caster = new NtripCaster(checkBoxNtripExternal.Checked ? IPAddress.Any : IPAddress.Loopback, numericNtripPort.IntValue);
                    caster.SetAvailableMessages(baseStationSettings.GetRtcmTypes().Select(type => type.ToString()).ToList());
                    caster.Start();
                    sinks.Add(new NtripSink(caster));
                }
                if (checkBoxFile.Checked)
                    sinks.Add(new HexToBinaryFileSink(fileLogic.FilePath));
            }
            catch (Exception ex)
            {
                sinks.ForEach(sink => sink.Dispose());
                Cursor = Cursors.Default;
                MsgBox.Error(this, ex);
                return;
            }

            var splitter = new SplitterProxySink(sinks.ToArray());
            var stream = new UnitDataLogRecordStream(new RtcmLogRetriever(TimeSpan.FromSeconds(numericPollingInterval.DoubleValue)));
            stream.AddSink(new DelayProxySink(splitter, TimeSpan.FromSeconds(numericDelay.DoubleValue)));
            var source = new GsgUnitRecordSource(address, AppSettings.Remote.ConnectionTimeOut.Value);
            source.AddRecordStream(stream);

            recordTask = new RecordTask2(source);
            recordTask.StateChanged += state => BeginInvoke(new Action(() => labelStatus.Text = state.ToString()));
            recordTask.TaskEnd += ex => BeginInvoke(new Action<Exception>(OnTaskEnd), ex);
            recordTask.Start();
            Cursor = Cursors.Default;
        }

        private void Stop()
        {
            if (recordTask == null)
                return;
            recordTask.Stop();
            recordTask.Wait();
            // The source owns the stream, which closes the port, the caster and the file.
            recordTask.GetRecordSource().Dispose();
            recordTask = null;
        }

        private void OnTaskEnd(Exception ex)
        {
            if (ex != null)
            {
                labelStatus.Text = CommonTranslation.StatusFailed();
                MsgBox.Error(this, ex);
            }
            Stop();
            UpdateControlsEnableState();
        }
    }
}
