using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Translation;
using TortaNiaControls.Translation;
using WelleVia.Editors.Scenario;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    /// <summary>
    /// Offers to copy the start position, start time and duration of a trajectory (*.traj) or NMEA
    /// file into the scenario. Each value read from the file has its own check box; OK copies the
    /// checked ones.
    /// </summary>
    internal class FormScenNavSync : Form
    {
        private readonly ScenParamsManager manager;
        private readonly ScenParamsSync sync = new ScenParamsSync();

        public FormScenNavSync(ScenParamsManager manager, string path)
        {
            this.manager = manager;

            InitializeComponent();

            // A file that can't be read leaves every choice off and only Cancel to press.
            bool isRead;
            try
            {
                isRead = Path.GetExtension(path).Equals(".traj", StringComparison.InvariantCultureIgnoreCase)
                    ? sync.InitializeFromTraj(path)
                    : sync.InitializeFromNmea(path);
            }
            catch (Exception)
            {
                isRead = false;
            }

            Localize();
            ValuesToView(isRead);
        }

        private void Localize()
        {
            if (IdeParams.IsDesignMode())
                return;

            Text = GsgUiTranslation.TitleScenNavSync();
            labelDescription.Text = GsgUiTranslation.ScenNavSyncDescr();
            buttonOk.Text = CommonTranslation.OK();
            buttonCancel.Text = CommonTranslation.Cancel();
        }

        private void ValuesToView(bool isRead)
        {
            if (!isRead)
            {
                labelDescription.Text = GsgUiTranslation.ErrBadTrajectoryFile();
                foreach (var box in new[] { checkLatitude, checkLongitude, checkAltitude, checkTime, checkDuration })
                    box.Enabled = box.Checked = false;
                buttonOk.Enabled = false;
                return;
            }

            var culture = CultureInfo.CurrentCulture;
            checkLatitude.Text = GisControlsTranslation.Latitude() + ": " + sync.Latitude.ToString("F6", culture);
            checkLongitude.Text = GisControlsTranslation.Longitude() + ": " + sync.Longitude.ToString("F6", culture);
            checkAltitude.Text = CommonTranslation.Altitude() + ": " + (sync.Altitude?.ToString("F1", culture) ?? "-");
            checkTime.Text = GsgUiTranslation.ScenStartTime() + ": " + (sync.DateTime?.ToString(culture) ?? sync.Time.ToLongTimeString());
            checkDuration.Text = GsgUiTranslation.ScenDuration() + ": " + (sync.Duration?.ToString() ?? "-");

            // Values missing from the file can't be copied.
            checkAltitude.Enabled = checkAltitude.Checked = sync.Altitude != null;
            checkDuration.Enabled = checkDuration.Checked = sync.Duration != null;
        }

        private void OnOk(object sender, EventArgs e)
        {
            sync.SyncStartData(manager, checkLatitude.Checked, checkLongitude.Checked, checkAltitude.Checked,
                checkTime.Checked, checkDuration.Checked);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flowChecks;
        private Label labelDescription;
        private CheckBox checkLatitude;
        private CheckBox checkLongitude;
        private CheckBox checkAltitude;
        private CheckBox checkTime;
        private CheckBox checkDuration;
        private FlowLayoutPanel flowButtons;
        private Button buttonOk;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            flowChecks = new FlowLayoutPanel();
            labelDescription = new Label { AutoSize = true, Name = "labelDescription", Margin = new Padding(3, 3, 3, 9) };
            checkLatitude = new CheckBox { AutoSize = true, Checked = true, Name = "checkLatitude" };
            checkLongitude = new CheckBox { AutoSize = true, Checked = true, Name = "checkLongitude" };
            checkAltitude = new CheckBox { AutoSize = true, Checked = true, Name = "checkAltitude" };
            checkTime = new CheckBox { AutoSize = true, Checked = true, Name = "checkTime" };
            checkDuration = new CheckBox { AutoSize = true, Checked = true, Name = "checkDuration" };
            flowButtons = new FlowLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            flowChecks.SuspendLayout();
            flowButtons.SuspendLayout();
            SuspendLayout();

            // flowChecks
            flowChecks.Controls.AddRange(new Control[] { labelDescription, checkLatitude, checkLongitude, checkAltitude, checkTime, checkDuration });
            flowChecks.Dock = DockStyle.Fill;
            flowChecks.FlowDirection = FlowDirection.TopDown;
            flowChecks.Name = "flowChecks";
            flowChecks.Padding = new Padding(6);

            // flowButtons
            flowButtons.AutoSize = true;
            flowButtons.Controls.Add(buttonCancel);
            flowButtons.Controls.Add(buttonOk);
            flowButtons.Dock = DockStyle.Bottom;
            flowButtons.FlowDirection = FlowDirection.RightToLeft;
            flowButtons.Name = "flowButtons";

            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";
            buttonOk.Click += OnOk;

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";

            // FormScenNavSync
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(380, 220);
            Controls.Add(flowChecks);
            Controls.Add(flowButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormScenNavSync";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Synchronization";
            flowChecks.ResumeLayout(false);
            flowChecks.PerformLayout();
            flowButtons.ResumeLayout(false);
            flowButtons.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
