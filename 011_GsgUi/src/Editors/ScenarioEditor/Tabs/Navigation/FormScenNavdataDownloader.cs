using System;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Translation;
using WelleVia.Editors.Scenario;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    /// <summary>
    /// Downloads the navigation data for the scenario's systems, start time and duration into the
    /// scenario's folder, with ScenNavdataDownloader, and lists each file as it comes. OK is offered
    /// once at least one file has arrived; GetFiles then names them.
    /// </summary>
    internal class FormScenNavdataDownloader : Form
    {
        private readonly ScenNavdataDownloader downloader = new ScenNavdataDownloader();
        private bool autoMode;
        private int failedCount;

        public FormScenNavdataDownloader(ScenParamsManager parameters, string scenFilePath)
        {
            InitializeComponent();
            Localize();

            downloader.ScenarioParameters = parameters;
            downloader.PathDst = ScenFilesEnumerator.GetFilesRootDir(scenFilePath);

            // The downloader reports from its own thread.
            downloader.FileDownloadStarted += url => BeginInvokeSafe(() => listLog.Items.Add(url));
            downloader.FileDownloaded += (url, path, success) => BeginInvokeSafe(() => OnFileDownloaded(url, success));
            downloader.TaskProgressInit += (min, max) => BeginInvokeSafe(() => { progressBar.Minimum = min; progressBar.Maximum = Math.Max(min, max); });
            downloader.TaskProgressChanged += value => BeginInvokeSafe(() => progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum));
            downloader.TaskEnd += ex => BeginInvokeSafe(() => OnDownloadEnd(ex));
        }

        private void Localize()
        {
            if (IdeParams.IsDesignMode())
                return;

            Text = GsgUiTranslation.TitleNavdataDownloader();
            buttonDownload.Text = GsgUiTranslation.ScenNavdataDownloaderDownloadGnssNavdata();
            labelStatus.Text = GsgUiTranslation.DownloadedFiles();
            buttonOk.Text = CommonTranslation.OK();
            buttonCancel.Text = CommonTranslation.Cancel();
        }

        /// <summary>
        /// The downloaded file names, comma-separated, as the scenario stores its navigation files.
        /// </summary>
        public string GetFiles()
        {
            return string.Join(",", downloader.DownloadedFileNames);
        }

        /// <summary>
        /// Starts the download as the dialog opens and closes it with OK as soon as files have
        /// arrived. True when the dialog ended with OK.
        /// </summary>
        public bool ShowDialogAuto()
        {
            autoMode = true;
            return ShowDialog() == DialogResult.OK;
        }

        private void StartDownload()
        {
            failedCount = 0;
            listLog.Items.Clear();
            buttonDownload.Enabled = buttonOk.Enabled = false;
            labelStatus.Text = CommonTranslation.PleaseWait();
            downloader.Start();
        }

        private void OnFileDownloaded(string url, bool success)
        {
            if (!success)
            {
                failedCount++;
                listLog.Items.Add(url + " - " + CommonTranslation.StatusFailed());
            }
        }

        /// <summary>
        /// Reports the outcome: the error the task stopped with; no file when every download
        /// failed, as without a network; or the names of the files.
        /// </summary>
        private void OnDownloadEnd(Exception ex)
        {
            buttonDownload.Enabled = true;
            int count = downloader.DownloadedFileNames.Count;

            if (ex != null)
                labelStatus.Text = ex.Message;
            else if (count == 0 && failedCount > 0)
                labelStatus.Text = GsgUiTranslation.ErrInternetConnectionUnavailable();
            else if (count == 0)
                labelStatus.Text = GsgUiTranslation.ScenNavdataDownloadedButNoDataInTheFile();
            else
                labelStatus.Text = GsgUiTranslation.DownloadedFiles() + ": " + GetFiles();

            buttonOk.Enabled = ex == null && count > 0;
            if (autoMode && buttonOk.Enabled)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Reports that come after the window has gone are dropped.
        /// </summary>
        private void BeginInvokeSafe(Action action)
        {
            try
            {
                if (!IsDisposed && IsHandleCreated)
                    BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void OnDownloadClicked(object sender, EventArgs e)
        {
            StartDownload();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (autoMode)
                StartDownload();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A running download is told to stop; the window does not wait for it.
            if (downloader.IsBusy())
                downloader.Cancel();
            base.OnFormClosing(e);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Button buttonDownload;
        private ListBox listLog;
        private ProgressBar progressBar;
        private Label labelStatus;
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
            tableLayoutPanel = new TableLayoutPanel();
            buttonDownload = new Button();
            listLog = new ListBox();
            progressBar = new ProgressBar();
            labelStatus = new Label();
            flowButtons = new FlowLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanel.SuspendLayout();
            flowButtons.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(buttonDownload, 0, 0);
            tableLayoutPanel.Controls.Add(listLog, 0, 1);
            tableLayoutPanel.Controls.Add(progressBar, 0, 2);
            tableLayoutPanel.Controls.Add(labelStatus, 0, 3);
            tableLayoutPanel.Controls.Add(flowButtons, 0, 4);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 5;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());

            buttonDownload.AutoSize = true;
            buttonDownload.Name = "buttonDownload";
            buttonDownload.Text = "Download";
            buttonDownload.Click += OnDownloadClicked;

            listLog.Dock = DockStyle.Fill;
            listLog.HorizontalScrollbar = true;
            listLog.IntegralHeight = false;
            listLog.Name = "listLog";

            progressBar.Dock = DockStyle.Fill;
            progressBar.Name = "progressBar";

            labelStatus.AutoSize = true;
            labelStatus.Name = "labelStatus";

            // flowButtons
            flowButtons.AutoSize = true;
            flowButtons.Controls.Add(buttonCancel);
            flowButtons.Controls.Add(buttonOk);
            flowButtons.Dock = DockStyle.Fill;
            flowButtons.FlowDirection = FlowDirection.RightToLeft;
            flowButtons.Name = "flowButtons";

            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Enabled = false;
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";

            // FormScenNavdataDownloader
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(520, 320);
            Controls.Add(tableLayoutPanel);
            MinimizeBox = false;
            Name = "FormScenNavdataDownloader";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Navigation data downloader";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            flowButtons.ResumeLayout(false);
            flowButtons.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
