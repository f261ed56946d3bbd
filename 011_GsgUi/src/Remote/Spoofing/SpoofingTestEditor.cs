using System;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Messages;
using WelleVia.Remote;
using WelleVia.Remote.Device.Control;
using WelleVia.Remote.Device.Core;
using WelleVia.Remote.Receiver;
using WelleVia.Remote.Spoofing;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Remote.Connections;
using GsgUi.Remote.Receiver;
using GsgUi.Translation;

namespace GsgUi.Remote.Spoofing
{
    /// <summary>
    /// Spoofing test with the unit's own commands: the scenario loaded on the unit is started,
    /// and once the receiver reports a position fix (or, without one, after the assumed fix
    /// timeout) the output power is set to the spoofer power and every signal is delayed by the
    /// time offset (a constant added to the unit's clock model). While it runs the receiver's fix
    /// status is logged; Stop puts the power and the clock model back.
    /// </summary>
    public class SpoofingTestEditor : FormBase
    {
        /// <summary>
        /// Metres per nanosecond of signal delay.
        /// </summary>
        private const double SpeedOfLightMetresPerNs = 0.299792458;

        private ConnectionSelectionLineControlLogic deviceLogic;
        private NumericCtrl numericPower;
        private NumericCtrl numericTimeOffset;
        private CheckBox checkBoxUseReceiver;
        private ReceiverSelectionLogic receiverLogic;
        private CheckBox checkBoxStartOnFix;
        private TimeSpanCtrl timeoutCtrl;
        private Button buttonStartStop;
        private TextBox textBoxLog;

        /// <summary>
        /// The running test; Stop sets it to null, which tells that worker to stop.
        /// </summary>
        private volatile Thread worker;
        /// <summary>
        /// The worker once it changes the unit's power and clock model.
        /// </summary>
        private volatile Thread spoofingWorker;
        private readonly SynchronizationContext ui;

        public SpoofingTestEditor() : base(true)
        {
            var fields = new FieldTupleControl { Dock = DockStyle.Fill };
            deviceLogic = ConnectionSelectionLineControlLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.RecorderGsgUnit());
            numericPower = fields.AddNumeric(GsgUiTranslation.SpoofingPower() + ", " + UnitsOfMeasureTranslation.UnitsDecibelMilliWatt(), -130, -180, 0, 1);
            numericTimeOffset = fields.AddNumeric(GsgUiTranslation.SpoofingTimeOffset() + ", " + UnitsOfMeasureTranslation.UnitsNanoSeconds(), 1000, -1e9, 1e9, 1);
            checkBoxUseReceiver = fields.AddCheckBox(GsgUiTranslation.SpoofingUseReceiver());
            fields.PushIndent();
            receiverLogic = ReceiverSelectionLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.RecorderReceiver(), null);
            checkBoxStartOnFix = fields.AddCheckBox(GsgUiTranslation.SpoofingStartOnFix());
            fields.PopIndent();
            timeoutCtrl = fields.AddTimeSpan(GsgUiTranslation.SpoofingAssumedFixTimeout(), TimeSpan.FromSeconds(60), TimeSpan.Zero, TimeSpan.FromHours(1));
            checkBoxUseReceiver.CheckedChanged += (o, e) => UpdateControlsEnableState();

            textBoxLog = new TextBox { Name = "textBoxLog", Dock = DockStyle.Bottom, Height = 160, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            buttonStartStop = new Button { Name = "buttonStartStop", Dock = DockStyle.Bottom };
            buttonStartStop.Click += OnStartStop;

            Controls.Add(fields);
            Controls.Add(buttonStartStop);
            Controls.Add(textBoxLog);
            Text = GsgUiTranslation.TitleSpoofingTest();
            ClientSize = new Size(520, 480);
            FormClosing += (o, e) => StopWorker();
            ui = SynchronizationContext.Current;

            var connection = RemoteClassFactory.GetConnectionManager().GetActiveConnection();
            if (connection != null)
                deviceLogic.SelectedObj = connection.GetAddress();
            UpdateControlsEnableState();
        }

        private bool IsRunning
        {
            get { return worker != null; }
        }

        private bool StopRequested
        {
            get { return worker != Thread.CurrentThread; }
        }

        private SpoofingSettings GetSettings()
        {
            return new SpoofingSettings
            {
                SpooferPower = numericPower.DoubleValue,
                TimeOffsetNs = numericTimeOffset.DoubleValue,
                UseReceiver = checkBoxUseReceiver.Checked,
                StartSpoofingOnReceiverPositionFix = checkBoxUseReceiver.Checked && checkBoxStartOnFix.Checked,
                AssumedPositionFixTimeout = timeoutCtrl.Interval
            };
        }

        private void UpdateControlsEnableState()
        {
            bool idle = !IsRunning;
            deviceLogic.Enabled = numericPower.Enabled = numericTimeOffset.Enabled = checkBoxUseReceiver.Enabled = idle;
            receiverLogic.Enabled = checkBoxStartOnFix.Enabled = idle && checkBoxUseReceiver.Checked;
            timeoutCtrl.Enabled = idle;
            buttonStartStop.Text = idle ? CommonTranslation.Start() : CommonTranslation.Stop();
        }

        private void OnStartStop(object sender, EventArgs e)
        {
            if (IsRunning)
            {
                StopWorker();
                UpdateControlsEnableState();
                return;
            }

            var settings = GetSettings();
            string address = deviceLogic.ConnectionString ?? deviceLogic.CurrentText.Trim();
            ReceiverConfig receiver = settings.UseReceiver ? receiverLogic.CurrentSelectedReceiver : null;
            if (settings.UseReceiver && (receiver == null || receiver.GetNmeaConnection() == null))
            {
                WriteLog(GsgUiTranslation.RecorderErrNoSerialPortSelected());
                return;
            }

            textBoxLog.Clear();
            worker = new Thread(() => RunTest(address, settings, receiver)) { IsBackground = true };
            worker.Start();
            UpdateControlsEnableState();
        }

        private void StopWorker()
        {
            Thread running = worker;
            if (running == null)
                return;
            worker = null;
            // A worker still connecting or starting the scenario (the unit may take minutes) is left
            // to end by itself: once stopped it sets nothing on the unit. One that spoofs is waited
            // for, so power and clock are back when Stop returns; it logs by posting, so it is not blocked.
            if (spoofingWorker == running)
                running.Join();
        }

        private void WriteLog(string text)
        {
            // Posted to the window's thread, which sees whether the window was closed meanwhile.
            string line = string.Format("{0:HH:mm:ss} {1}{2}", DateTime.Now, text, Environment.NewLine);
            ui.Post(o => { if (!IsDisposed) textBoxLog.AppendText(line); }, null);
        }

        private void RunTest(string address, SpoofingSettings settings, ReceiverConfig receiverConfig)
        {
            var unit = new GsgRealUnit(address);
            SerialPort port = null;
            bool spoofing = false;
            double originalPower = 0;
            ClockModelParams originalClock = new ClockModelParams();
            try
            {
                unit.Connect(AppSettings.Remote.ConnectionTimeOut.Value);
                WriteLog(CommonTranslation.Connected() + ": " + address);

                GeneralReceiver receiver = null;
                if (settings.UseReceiver)
                {
                    var connection = receiverConfig.GetNmeaConnection();
                    port = new SerialPort(connection.Port);
                    connection.Settings.Apply(port);
                    receiver = new GeneralReceiver(port, null);
                    receiver.SetConnected(true);
                }

                if (unit.GetScenarioState() != GsgUnit.State.ScenarioStarted)
                {
                    WriteLog(GsgUiTranslation.SpoofingStartingScenario());
                    unit.RequestScenarioState(GsgUnit.State.ScenarioStarted, false, true);
                }

                // Without a fix from the receiver, the fix is assumed once the timeout has passed.
                DateTime assumedFix = DateTime.UtcNow + settings.AssumedPositionFixTimeout;
                FixQuality? fix = null;
                while (!StopRequested && DateTime.UtcNow < assumedFix)
                {
                    if (receiver != null)
                        fix = ReadFix(receiver, fix);
                    if (settings.StartSpoofingOnReceiverPositionFix && fix.HasValue && fix.Value != FixQuality.Invalid)
                        break;
                    Thread.Sleep(200);
                }
                if (StopRequested)
                    return;
                spoofingWorker = Thread.CurrentThread;

                originalPower = unit.GetPower();
                TimeSpan queryTime;
                double fullBias;
                unit.GetClockModel(out originalClock, out queryTime, out fullBias);
                var spoofedClock = originalClock;
                spoofedClock.distance += settings.TimeOffsetNs * SpeedOfLightMetresPerNs;
                unit.SetPower(settings.SpooferPower);
                unit.SetClockModel(spoofedClock);
                spoofing = true;
                WriteLog(string.Format(GsgUiTranslation.SpoofingStarted(), settings.SpooferPower, settings.TimeOffsetNs));

                while (!StopRequested)
                {
                    if (receiver != null)
                        fix = ReadFix(receiver, fix);
                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                WriteLog(MsgBox.CombineExceptionWithDescription(ex, null, true));
            }
            finally
            {
                try
                {
                    if (spoofing)
                    {
                        unit.SetClockModel(originalClock);
                        unit.SetPower(originalPower);
                        WriteLog(GsgUiTranslation.SpoofingStopped());
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(MsgBox.CombineExceptionWithDescription(ex, null, true));
                }
                unit.Disconnect();
                if (port != null)
                    port.Close();
                Thread current = Thread.CurrentThread;
                ui.Post(o => { if (worker == current) { worker = null; UpdateControlsEnableState(); } }, null);
            }
        }

        /// <summary>
        /// Logs a change of the receiver's GGA fix quality and returns the latest one.
        /// </summary>
        private FixQuality? ReadFix(GeneralReceiver receiver, FixQuality? previous)
        {
            var fix = previous;
            foreach (var line in receiver.ReadNmea())
            {
                var gga = NmeaMsgGga.TryParse(line, false, false);
                if (gga != null && gga.FixQuality.HasValue)
                    fix = gga.FixQuality;
            }
            if (fix != previous)
                WriteLog(string.Format(GsgUiTranslation.SpoofingReceiverFix(), fix));
            return fix;
        }
    }
}
