using System;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.Utils;
using WelleVia.Remote;
using WelleVia.Remote.ScenarioGenerator;
using WelleVia.Utils.Settings;
using WelleVia.Utils.Settings.Groups;
using GsgUi.Common;
using GsgUi.Remote.Connections;
using GsgUi.Remote.Uploader;
using GsgUi.Translation;

namespace GsgUi.ScenarioGenerator
{
    /// <summary>
    /// Turns an NMEA log into a replay scenario (scenario, event and trajectory files beside the
    /// log) with WelleVia's ScenarioGeneratorTask, then does the chosen follow-up action. The
    /// fields are kept in AppSettings.ScenarioGenerator.
    /// </summary>
    public class FormScenarioGenerator : FormBase
    {
        private readonly AppSettingGroupScenarioGenerator settings = AppSettings.ScenarioGenerator;
        private readonly ScenarioGeneratorTask task = new ScenarioGeneratorTask();

        private ConnectionSelectionLineControlLogic deviceLogic;
        private FileSelectionLineLogic inputFileLogic;
        private FileSelectionLineLogic templateLogic;
        private TextBox textBoxOutputName;
        private NumericCtrl numericStationaryPeriod;
        private NumericCtrl numericPowerOffset;
        private NumericCtrl numericSnrThreshold;
        private ComboBox comboAction;
        private Button buttonGenerate;
        private ProgressBar progressBar;

        public FormScenarioGenerator() : base(true)
        {
            InitializeComponent();

            var connection = RemoteClassFactory.GetConnectionManager().GetActiveConnection();
            if (connection != null)
                deviceLogic.SelectedObj = connection.GetAddress();
            inputFileLogic.FilePath = settings.PathToSourceFile.Value;
            templateLogic.FilePath = settings.ScenarioTemplate.Value;
            numericStationaryPeriod.IntValue = settings.StationaryPeriod.Value;
            numericPowerOffset.IntValue = settings.PowerOffset.Value;
            numericSnrThreshold.IntValue = settings.SnrChangeThreshold.Value;
            comboAction.SelectedIndex = settings.ActionOnSuccessfullGeneration.Value;

            task.TaskProgressInit += (min, max) => BeginInvoke(new Action(() => { progressBar.Minimum = min; progressBar.Maximum = max; }));
            task.TaskProgressChanged += value => BeginInvoke(new Action(() => progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value))));
            task.TaskEnd += ex => BeginInvoke(new Action<Exception>(OnGenerated), ex);
        }

        private void InitializeComponent()
        {
            var fields = new FieldTupleControl { Name = "fields", Dock = DockStyle.Fill };
            deviceLogic = ConnectionSelectionLineControlLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.RecorderGsgUnit());
            inputFileLogic = FileSelectionLineLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.ScenGenInputFile(), FileSelectionLineLogic.DialogMode.Open);
            inputFileLogic.Filter = "NMEA (*.nmea;*.txt;*.log)|*.nmea;*.txt;*.log|" + GsgUiTranslation.FilesFilterAll() + " (*.*)|*.*";
            inputFileLogic.MainControl.Name = "textBoxInputFile";
            textBoxOutputName = fields.AddTextBox(GsgUiTranslation.ScenGenOutputFileName());
            textBoxOutputName.Name = "textBoxOutputName";
            templateLogic = FileSelectionLineLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.ScenGenScenarioTemplate(), FileSelectionLineLogic.DialogMode.Open);
            templateLogic.Filter = GsgUiTranslation.FilesFilterScenario() + " (*.scen)|*.scen";
            numericStationaryPeriod = fields.AddNumeric(GsgUiTranslation.ScenGenStationaryPeriod() + ", s", 0, 0, 1800, 0);
            numericPowerOffset = fields.AddNumeric(GsgUiTranslation.ScenGenPowerOffset() + ", dB", -172, -174, 160, 0);
            numericSnrThreshold = fields.AddNumeric(GsgUiTranslation.ScenGenSnrChangeThreshold() + ", dB", 0, 0, 50, 0);
            comboAction = fields.AddComboBox(GsgUiTranslation.ScenGenActionOnSuccessfulGeneration());
            comboAction.Name = "comboAction";
            // Same order as AppSettingGroupScenarioGenerator.Actions.
            comboAction.Items.AddRange(new object[]
            {
                GsgUiTranslation.ScenGenOpenScenarioInScenarioEditor(),
                GsgUiTranslation.ScenGenOpenScenarioInUploader(),
                GsgUiTranslation.ScenGenOpenNmeaInTrajectoryEditor(),
                GsgUiTranslation.ScenGenOpenEventFileInEventEditor(),
                GsgUiTranslation.ScenGenNoAction(),
            });

            buttonGenerate = new Button { Name = "buttonGenerate", Text = GsgUiTranslation.ScenGenGenerate(), Width = 100, Dock = DockStyle.Right };
            buttonGenerate.Click += OnGenerate;
            progressBar = new ProgressBar { Dock = DockStyle.Fill };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(3) };
            bottom.Controls.Add(progressBar);
            bottom.Controls.Add(buttonGenerate);

            Controls.Add(fields);
            Controls.Add(bottom);
            Text = GsgUiTranslation.TitleScenarioGenerator();
            ClientSize = new Size(560, 300);
            FormClosing += OnFormClosing;
        }

        /// <summary>
        /// The NMEA log to convert.
        /// </summary>
        public void SetInputFile(string path)
        {
            inputFileLogic.FilePath = path;
        }

        private void SaveSettings()
        {
            settings.PathToSourceFile.Value = inputFileLogic.FilePath;
            settings.ScenarioTemplate.Value = templateLogic.FilePath;
            settings.StationaryPeriod.Value = numericStationaryPeriod.IntValue;
            settings.PowerOffset.Value = numericPowerOffset.IntValue;
            settings.SnrChangeThreshold.Value = numericSnrThreshold.IntValue;
            settings.ActionOnSuccessfullGeneration.Value = comboAction.SelectedIndex;
        }

        private void OnGenerate(object sender, EventArgs e)
        {
            SaveSettings();
            task.SetDevice(deviceLogic.ConnectionString ?? deviceLogic.CurrentText.Trim());
            task.SetInputFile(inputFileLogic.FilePath);
            task.SetOutputFileName(textBoxOutputName.Text);
            task.SetScenarioTemplate(templateLogic.FilePath);
            task.StationaryPeriod = numericStationaryPeriod.IntValue;
            task.PowerOffset = numericPowerOffset.IntValue;
            task.SnrChangeThreshold = numericSnrThreshold.IntValue;

            buttonGenerate.Enabled = false;
            progressBar.Value = progressBar.Minimum;
            task.Start();
        }

        private void OnGenerated(Exception ex)
        {
            buttonGenerate.Enabled = true;
            if (ex != null)
            {
                ShowError(ex);
                return;
            }

            progressBar.Value = progressBar.Maximum;
            switch ((AppSettingGroupScenarioGenerator.Actions)comboAction.SelectedIndex)
            {
                case AppSettingGroupScenarioGenerator.Actions.OpenScenarioInScenarioEditor:
                    GsgUiServices.OpenFile(task.GetScenarioFile());
                    break;
                case AppSettingGroupScenarioGenerator.Actions.OpenScenarioInUploader:
                    OpenInUploader(task.GetScenarioFile());
                    break;
                case AppSettingGroupScenarioGenerator.Actions.OpenNmeaInTrajectoryEditor:
                    GsgUiServices.OpenFile(task.GetTrajectoryFile());
                    break;
                case AppSettingGroupScenarioGenerator.Actions.OpenEventFileInEventEditor:
                    GsgUiServices.OpenFile(task.GetEventFile());
                    break;
                default:
                    MsgBox.Show(this, GsgUiTranslation.MsgTextOperationComplete() + Environment.NewLine + task.GetScenarioFile());
                    break;
            }
        }

        private static void OpenInUploader(string path)
        {
            var uploader = new FormUploader(path);
            var mainForm = GsgUiServices.GetMainForm();
            if (mainForm != null)
                mainForm.ShowMdiChild(uploader);
            else
                uploader.Show();
        }

        /// <summary>
        /// The generator's own errors get their text (with the file name when they name one);
        /// device errors are shown as they are.
        /// </summary>
        private void ShowError(Exception ex)
        {
            string text = null;
            if (ex is InputFileNameIsEmpty)
                text = GsgUiTranslation.ScenGenErrInputFileNameIsEmpty();
            else if (ex is InputFileNotFoundException)
                text = GsgUiTranslation.ScenGenErrInputFileNotExists();
            else if (ex is InputFileDoesNotContainCorrectNmeaSentences)
                text = GsgUiTranslation.ScenGenErrInputFileDoesNotContainCorrectNmeaSentences();
            else if (ex is OutputFileNameIsEmpty)
                text = GsgUiTranslation.ScenGenErrOutputFileNameIsEmpty();
            else if (ex is OutputFileIsTheSameAsInputFile)
                text = GsgUiTranslation.ScenGenErrOutputFileIsTheSameAsInputFile();
            else if (ex is ScenarioTemplateNotFoundException)
                text = GsgUiTranslation.ScenGenErrScenarioTemplateNotExists();
            else if (ex is ScenarioTemplateReadError)
                text = GsgUiTranslation.ScenGenErrScenarioTemplateReadError();
            else if (ex is ScenarioGeneratorProcessingError)
            {
                MsgBox.Error(this, ex.InnerException, GsgUiTranslation.ScenGenErrProcessingError());
                return;
            }

            if (text == null)
            {
                MsgBox.Error(this, ex);
                return;
            }
            var fileException = ex as ScenarioGeneratorFileException;
            if (fileException != null && !string.IsNullOrEmpty(fileException.GetFileName()))
                text += Environment.NewLine + fileException.GetFileName();
            MsgBox.Error(this, text);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
            // The task thread reports back to this window, so it must not outlive it.
            if (task.IsBusy())
            {
                task.Cancel();
                task.Wait();
            }
        }
    }
}
