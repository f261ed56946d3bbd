using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote;
using WelleVia.Remote.Connection;
using WelleVia.Remote.Uploader;
using WelleVia.Utils.Settings;
using GsgUi.Common;
using GsgUi.Remote.Connections;
using GsgUi.Translation;

namespace GsgUi.Remote.Uploader
{
    /// <summary>
    /// Uploads a scenario (with the files it names) or a firmware package to every selected unit,
    /// one after another, showing each unit's status and the overall progress. It stays usable
    /// after the licence expires, so a unit can still be updated.
    /// </summary>
    public class FormUploader : FormBase
    {
        internal TextBox textBoxPath;
        internal CheckBox checkBoxSelectScenario;
        internal ListView listView;
        internal StatusStrip statusStrip;
        internal ToolStripStatusLabel statusLabel;
        internal ToolStripProgressBar statusProgressBar;
        private FileSelectionLineLogic pathLogic;
        private Button buttonConnections;
        private Button buttonStart;
        private Button buttonCancel;

        private readonly UploaderEvents events;

        internal UploadManager Manager { get; private set; }

        public FormUploader(string path) : base(false)
        {
            InitializeComponent();

            Manager = new UploadManager(AppSettings.Remote.ConnectionTimeOut.Value);
            events = new UploaderEvents(this);
            Manager.TaskBegin += events.OnUploadBegin;
            Manager.TaskProgressInit += events.OnUploadProgressInit;
            Manager.TaskProgressChanged += events.OnUploadProgressChanged;
            Manager.TaskEnd += events.OnUploadEnd;
            Manager.SubTaskBegin += events.OnSubUploadBegin;
            Manager.SubTaskProgressChanged += events.OnSubUploadProgressChanged;
            Manager.SubTaskNotEnoughFreeSpace += events.OnSubUploadNotEnoughFreeSpace;
            Manager.SubTaskEnd += events.OnSubUploadEnd;
            SizeChanged += (o, e) => events.OnFormSizeChanged();
            Load += (o, e) => events.OnFormSizeChanged();
            FormClosing += (o, e) => events.OnFormClosing(e);

            // A path from the caller wins over the one used last time.
            SourceFileName = string.IsNullOrEmpty(path) ? AppSettings.Remote.UploaderPath.Value : path;
            checkBoxSelectScenario.Checked = AppSettings.Remote.SelectScenarioAfterUpload.Value;
            FillUnits();
            UpdateControlsEnableState(true);
        }

        private void InitializeComponent()
        {
            var fields = new FieldTupleControl { Dock = DockStyle.Top, EmbeddedScrollsEnabled = false };
            pathLogic = FileSelectionLineLogic.CreateInFieldTupleControl(fields, GsgUiTranslation.UploaderPromptPath(), FileSelectionLineLogic.DialogMode.Open);
            pathLogic.Filter = string.Format("{0} (*.scen)|*.scen|{1} (*.tgz)|*.tgz|{2} (*.*)|*.*",
                GsgUiTranslation.FilesFilterScenario(), GsgUiTranslation.FilesFilterFirmware(), GsgUiTranslation.FilesFilterAll());
            textBoxPath = (TextBox)pathLogic.MainControl;
            textBoxPath.Name = "textBoxPath";
            textBoxPath.TextChanged += (o, e) => UpdateControlsEnableState(!Manager.IsBusy());
            checkBoxSelectScenario = fields.AddCheckBox(GsgUiTranslation.UploaderSelectScenaioAfterUpload());
            buttonConnections = new Button { Name = "buttonConnections", Image = Properties.Resources.icoConnections.ToBitmap(), Size = new Size(28, 23) };
            buttonConnections.Click += OnConnections;
            fields.AddControl(GsgUiTranslation.UploaderPromptConnections() + ":", new Label { AutoSize = true }, buttonConnections);

            listView = new ListView { Name = "listView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            // Columns 2 and 4 (status and resource) are read by UploaderEvents.
            listView.Columns.Add(CommonTranslation.Name());
            listView.Columns.Add(CommonTranslation.Type());
            listView.Columns.Add(CommonTranslation.Status());
            listView.Columns.Add(CommonTranslation.Device());
            listView.Columns.Add(GsgUiTranslation.ConnectionsEditAddress());

            buttonStart = new Button { Name = "buttonStart", Text = CommonTranslation.Start(), Width = 100 };
            buttonCancel = new Button { Name = "buttonCancel", Text = CommonTranslation.Cancel(), Width = 100 };
            buttonStart.Click += OnStart;
            buttonCancel.Click += (o, e) => Manager.Cancel();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonStart });

            statusLabel = new ToolStripStatusLabel();
            statusProgressBar = new ToolStripProgressBar();
            statusStrip = new StatusStrip();
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, statusProgressBar });

            Controls.Add(listView);
            Controls.Add(buttons);
            Controls.Add(fields);
            Controls.Add(statusStrip);
            Text = GsgUiTranslation.TitleUploader();
            Icon = Properties.Resources.icoUploader;
            ClientSize = new Size(760, 400);
        }

        /// <summary>
        /// The file to upload: a scenario (.scen) or a firmware package (.tgz).
        /// </summary>
        public string SourceFileName
        {
            get { return pathLogic.FilePath; }
            set { pathLogic.FilePath = value; }
        }

        internal bool IsFirmwareUpdate()
        {
            return string.Equals(Path.GetExtension(SourceFileName), ".tgz", StringComparison.OrdinalIgnoreCase);
        }

        internal List<string> GetFiles()
        {
            return Manager.GetFiles();
        }

        internal ListViewItem FindItem(string rsrc)
        {
            return listView.Items.Cast<ListViewItem>().FirstOrDefault(item => item.SubItems[4].Text == rsrc);
        }

        internal void SetItemStatus(ListViewItem item, string text, Color color)
        {
            item.UseItemStyleForSubItems = false;
            item.SubItems[2].Text = text;
            item.SubItems[2].ForeColor = color;
        }

        internal void UpdateControlsEnableState(bool enable)
        {
            pathLogic.Enabled = enable;
            buttonConnections.Enabled = enable;
            checkBoxSelectScenario.Enabled = enable && !IsFirmwareUpdate();
            buttonStart.Enabled = enable && listView.Items.Count > 0 && File.Exists(SourceFileName);
            buttonCancel.Enabled = !enable;
        }

        /// <summary>
        /// One row for each unit selected in the connections.
        /// </summary>
        private void FillUnits()
        {
            listView.Items.Clear();
            foreach (var info in RemoteClassFactory.GetConnectionManager().GetSelectedList())
            {
                listView.Items.Add(new ListViewItem(new[]
                {
                    info.GetName(),
                    ConnectionInfo.GetAddressType(info.GetAddress()).GetStringId(),
                    string.Empty,
                    string.Empty,
                    info.GetAddress()
                }));
            }
        }

        private void OnConnections(object sender, EventArgs e)
        {
            using (var dlg = new FormConnections(true, AddressType.Undefined))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            FillUnits();
            UpdateControlsEnableState(true);
        }

        private void OnStart(object sender, EventArgs e)
        {
            // Rows still waiting when a run is cancelled are marked cancelled by UploaderEvents.
            foreach (ListViewItem item in listView.Items)
            {
                SetItemStatus(item, CommonTranslation.StatusWaiting(), SystemColors.WindowText);
                item.SubItems[3].Text = string.Empty;
            }

            Manager.SourcePath = SourceFileName;
            Manager.Rsrcs = listView.Items.Cast<ListViewItem>().Select(item => item.SubItems[4].Text).ToList();
            Manager.SelectScenarioAfterUpload = checkBoxSelectScenario.Checked && !IsFirmwareUpdate();
            Manager.Start();
        }
    }
}
