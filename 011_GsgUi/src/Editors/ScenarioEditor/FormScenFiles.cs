using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Translation;
using WelleVia.Editors.Scenario;
using GsgUi.Editors.ScenarioEditor.Tabs.CommonControls;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor
{
    /// <summary>
    /// Dialog that picks the files a scenario uses from the files beside it: the files of the
    /// scenario's folder on the left, the chosen ones, grouped by kind, on the right.
    /// </summary>
    internal class FormScenFiles : Form
    {
        /// <summary>
        /// Lists the names of the candidate files for the scenario at scenPath.
        /// </summary>
        public delegate List<string> FilesListDelegate(string scenPath);

        /// <summary>
        /// files is the comma-separated list the scenario holds now.
        /// </summary>
        public FormScenFiles(EphemerisFilesView.ContentType contentType, string files, string scenFilePath, FilesListDelegate filesList)
        {
            InitializeComponent();
            Localize(scenFilePath);

            foreach (var name in filesList(scenFilePath))
                listRepository.Items.Add(name);

            tvFiles.SetContentType(contentType);
            tvFiles.AutoExpand = true;
            foreach (var name in files.Split(','))
            {
                var file = name.Trim();
                if (file.Length > 0 && !tvFiles.Contains(file))
                    tvFiles.Add(file);
            }
            tvFiles.ExpandAll();
        }

        private void Localize(string scenFilePath)
        {
            if (IdeParams.IsDesignMode())
                return;

            labelRepository.Text = GsgUiTranslation.ScenFilesInRepo();
            labelScenario.Text = GsgUiTranslation.ScenFilesInScenario();
            GlobalToolTip.Add(listRepository, GsgUiTranslation.ScenRepositoryDescr() + ": " + ScenFilesEnumerator.GetFilesRootDir(scenFilePath));
            buttonAdd.Text = CommonTranslation.Add() + " >>";
            buttonRemove.Text = "<< " + CommonTranslation.Delete();
            buttonOk.Text = CommonTranslation.OK();
            buttonCancel.Text = CommonTranslation.Cancel();
        }

        /// <summary>
        /// The chosen file names, comma-separated, as the scenario stores them.
        /// </summary>
        public string GetFiles()
        {
            return string.Join(",", tvFiles.Get());
        }

        private void OnAdd(object sender, EventArgs e)
        {
            foreach (var item in listRepository.SelectedItems)
            {
                var name = item.ToString();
                if (!tvFiles.Contains(name))
                    tvFiles.Add(name);
            }
            tvFiles.ExpandAll();
        }

        private void OnRemove(object sender, EventArgs e)
        {
            if (tvFiles.IsFileSelected())
                tvFiles.Remove(tvFiles.GetSelectedFileName());
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private Label labelRepository;
        private Label labelScenario;
        private ListBox listRepository;
        private EphemerisFilesView tvFiles;
        private FlowLayoutPanel flowMove;
        private Button buttonAdd;
        private Button buttonRemove;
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
            labelRepository = new Label();
            labelScenario = new Label();
            listRepository = new ListBox();
            tvFiles = new EphemerisFilesView();
            flowMove = new FlowLayoutPanel();
            buttonAdd = new Button();
            buttonRemove = new Button();
            flowButtons = new FlowLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanel.SuspendLayout();
            flowMove.SuspendLayout();
            flowButtons.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Controls.Add(labelRepository, 0, 0);
            tableLayoutPanel.Controls.Add(labelScenario, 2, 0);
            tableLayoutPanel.Controls.Add(listRepository, 0, 1);
            tableLayoutPanel.Controls.Add(flowMove, 1, 1);
            tableLayoutPanel.Controls.Add(tvFiles, 2, 1);
            tableLayoutPanel.Controls.Add(flowButtons, 0, 2);
            tableLayoutPanel.SetColumnSpan(flowButtons, 3);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());

            labelRepository.AutoSize = true;
            labelRepository.Name = "labelRepository";
            labelRepository.Text = "Files in the repository";

            labelScenario.AutoSize = true;
            labelScenario.Name = "labelScenario";
            labelScenario.Text = "Files in the scenario";

            listRepository.Dock = DockStyle.Fill;
            listRepository.IntegralHeight = false;
            listRepository.Name = "listRepository";
            listRepository.SelectionMode = SelectionMode.MultiExtended;
            listRepository.DoubleClick += OnAdd;

            tvFiles.Dock = DockStyle.Fill;
            tvFiles.Name = "tvFiles";

            // flowMove
            flowMove.Anchor = AnchorStyles.None;
            flowMove.AutoSize = true;
            flowMove.Controls.Add(buttonAdd);
            flowMove.Controls.Add(buttonRemove);
            flowMove.FlowDirection = FlowDirection.TopDown;
            flowMove.Name = "flowMove";

            buttonAdd.AutoSize = true;
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Text = "Add >>";
            buttonAdd.Click += OnAdd;

            buttonRemove.AutoSize = true;
            buttonRemove.Name = "buttonRemove";
            buttonRemove.Text = "<< Delete";
            buttonRemove.Click += OnRemove;

            // flowButtons
            flowButtons.AutoSize = true;
            flowButtons.Controls.Add(buttonCancel);
            flowButtons.Controls.Add(buttonOk);
            flowButtons.Dock = DockStyle.Fill;
            flowButtons.FlowDirection = FlowDirection.RightToLeft;
            flowButtons.Name = "flowButtons";

            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";
            buttonOk.Text = "OK";

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";

            // FormScenFiles
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(600, 360);
            Controls.Add(tableLayoutPanel);
            MinimizeBox = false;
            Name = "FormScenFiles";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Files";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            flowMove.ResumeLayout(false);
            flowMove.PerformLayout();
            flowButtons.ResumeLayout(false);
            flowButtons.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
