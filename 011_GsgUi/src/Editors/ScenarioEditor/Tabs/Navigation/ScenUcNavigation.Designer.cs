using System.ComponentModel;
using System.Windows.Forms;
using WelleVia.Editors.Scenario;
using WelleVia.Utils;
using GsgUi.Editors.ScenarioEditor.Tabs.CommonControls;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Navigation
{
    internal class ScenUcNavigation : ScenUcBase
    {
        private readonly ScenNavTrajectory _trajectory;
        private readonly ScenNavNavdata _navdata;
        private readonly ScenNavEvents _events;
        private readonly ScenNavEnvironment _environment;
        private readonly ScenNavVehicle _vehicle;

        private IContainer components;

        public GroupBox groupBoxEvents;
        public ComboBox comboEventsFile;
        public RadioButton radioTrajFile;
        public TalriTiaAppControls.Controls.NumericCtrl numericTrajCircSpeed;
        public RadioButton radioTraj3gpp;
        public RadioButton radioTrajCircle;
        public RadioButton radioTrajStatic;
        public ComboBox comboTrajFile;
        public Label labelTrajCircSpeed;
        public Label labelTrajCircDiam;
        public RadioButton radioTrajCircAntiClock;
        public RadioButton radioTrajCircClock;
        public TalriTiaAppControls.Controls.NumericCtrl numericTrajCircDiam;
        public GroupBox groupBoxTrajectory;
        TableLayoutPanel tableEvents;
        public RadioButton radioEventsNone;
        public RadioButton radioEventsFile;
        TableLayoutPanel tableTrajectory;
        FlowLayoutPanel flowTrajectoryCircle;
        TableLayoutPanel tableLayoutPanel1;
        FlowLayoutPanel flowLayoutPanel1;
        public CheckBox checkBoxFileLooping;
        public Button buttonOpenInTrajectoryEditor;
        public Button buttonOpenInEventsEditor;
        TableLayoutPanel tableLayoutPanel2;
        public RadioButton radioButtonEnvironmentFile;
        public RadioButton radioButtonEnvironmentNone;
        public GroupBox groupBoxEnvironment;
        public ComboBox comboBoxEnvironment;
        public GroupBox groupBoxNavdata;
        TableLayoutPanel tableEphemeris;
        FlowLayoutPanel flowEphemerisRadioButtons;
        public RadioButton radioNavdataDefault;
        public RadioButton radioNavdataDownload;
        public RadioButton radioNavdataFiles;
        FlowLayoutPanel flowEphemerisButtons;
        public Button buttonRinexEditor;
        public Button buttonNavdataDownload;
        public Button buttonNavdataEdit;
        public EphemerisFilesView tvEphemeris;

        public GroupBox groupBoxVehicle;
        TableLayoutPanel tableLayoutPanel3;
        public ComboBox comboBoxVehicle;
        public RadioButton radioButtonVehicleFile;
        public RadioButton radioButtonVehicleNone;

        public ScenUcNavigation()
        {
            InitializeComponent();

            _trajectory = new ScenNavTrajectory(this);
            _navdata = new ScenNavNavdata(this);
            _events = new ScenNavEvents(this);
            _environment = new ScenNavEnvironment(this);
            _vehicle = new ScenNavVehicle(this);
        }

        protected override void Localize()
        {
            _trajectory.Localize();
            _navdata.Localize();
            _events.Localize();
            _environment.Localize();
            _vehicle.Localize();
        }


        protected override void SetNumericRanges()
        {
            _trajectory.SetNumericRanges();
        }

        protected override void InitToolTips()
        {
            _trajectory.InitToolTips();
            _navdata.InitToolTips();
        }

        protected override void UpdateView(UpdateViewMode mode = UpdateViewMode.Update)
        {
            if (mode == UpdateViewMode.Update)
            {
                var bVehicleOrScenEnv = WelleVia.Utils.Settings.AppSettings.Scenario.UseSketchupModels.Value != 0 || Params.VehicleModel.ParamType != 0 || Params.EnvironmentModel.ParamType != 0;
                groupBoxVehicle.Visible = bVehicleOrScenEnv;
                groupBoxEnvironment.Visible = bVehicleOrScenEnv;
            }

            _trajectory.ParamsToView();
            _navdata.ParamsToView();
            _events.ParamsToView();
            _environment.ParamsToView();
            _vehicle.ParamsToView();
        }

        public void RefreshComboBox(ComboBox cb, System.Collections.Generic.IEnumerable<string> items)
        {
            var bLock = LockParamsUpdate;
            LockParamsUpdate = true;

            var selItem = cb.SelectedItem;
            cb.Items.Clear();

            foreach (var item in items)
                cb.Items.Add(item);

            // Restores the previous selection.
            cb.SelectedItem = selItem;
            LockParamsUpdate = bLock;
        }



        //--------------------------------------------------------------------
        // Event handlers

        void OnControlEnter(object sender, System.EventArgs e)
        {
            OnControlEnter(sender);
        }

        void OnNavdataViewChanged(object sender, System.EventArgs e)
        {
            _navdata.OnViewChanged(sender);
        }

        void OnNavdataChangeFiles(object sender, System.EventArgs e)
        {
            _navdata.OnChangeFilesList();
        }

        void OnNavdataDownload(object sender, System.EventArgs e)
        {
            _navdata.OnDownload();
        }

        void OnRinexEditorOpen(object sender, System.EventArgs e)
        {
            string path = "\"" + ScenFilesEnumerator.GetFilesRootDir(ScenFilePath) + "\\" + tvEphemeris.GetSelectedFileName() + "\" ";

            Common.GsgUiServices.OpenRinexEditor(path);
        }

        void OnEventsFilesDropDown(object sender, System.EventArgs e)
        {
            _events.OnFilesDropDown();
        }

        void OnEventsViewChanged(object sender, System.EventArgs e)
        {
            _events.OnViewChanged(sender);
        }

        void OnTrajTypeViewChanged(object sender, System.EventArgs e)
        {
            _trajectory.OnTypeViewChanged(sender);
        }

        void OnTrajCircleViewChanged(object sender, System.EventArgs e)
        {
            _trajectory.OnCircleViewChanged(sender);
        }

        void OnTrajFilesDropDown(object sender, System.EventArgs e)
        {
            _trajectory.OnFilesDropDown();
        }

        void OnTrajFileViewChanged(object sender, System.EventArgs e)
        {
            _trajectory.OnFileViewChanged();
        }

        void OnTrajFileLoopingChecked(object sender, System.EventArgs e)
        {
            _trajectory.OnTypeViewChanged(sender);
        }

        void OnBtnOpenInTrajectoryEditor(object sender, System.EventArgs e)
        {
            var f = Common.GsgUiServices.OpenFile(getPathToFile(comboTrajFile.Text));

            var editor = f as FormEditorBase;
            if (editor != null)
            {
                editor.ShowJammersPanel();
                FireTrajectoryEditor(editor);
            }
        }

        void OnBtnOpenInEventsEditor(object sender, System.EventArgs e)
        {
            Common.GsgUiServices.OpenFile(getPathToFile(comboEventsFile.Text));
        }

        string getPathToFile(string fname)
        {
            return System.IO.Path.Combine(ScenFilesEnumerator.GetFilesRootDir(ScenFilePath), fname);
        }

        void OnVehicleViewChanged(object sender, System.EventArgs e)
        {
            _vehicle.OnViewChanged(sender);
        }

        void OnVehicleFileDropDown(object sender, System.EventArgs e)
        {
            _vehicle.OnFilesDropDown();
        }

        void OnEnvironmentViewChanged(object sender, System.EventArgs e)
        {
            _environment.OnViewChanged(sender);
        }

        void OnEnvironmentFileDropDown(object sender, System.EventArgs e)
        {
            _environment.OnFilesDropDown();
        }

        void OnEphemeris_SelectedIndexChanged(object sender, TreeViewEventArgs e)
        {
            _navdata.OnViewChanged(sender);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScenUcNavigation));
            this.groupBoxEvents = new System.Windows.Forms.GroupBox();
            this.tableEvents = new System.Windows.Forms.TableLayoutPanel();
            this.radioEventsNone = new System.Windows.Forms.RadioButton();
            this.buttonOpenInEventsEditor = new System.Windows.Forms.Button();
            this.radioEventsFile = new System.Windows.Forms.RadioButton();
            this.comboEventsFile = new System.Windows.Forms.ComboBox();
            this.groupBoxTrajectory = new System.Windows.Forms.GroupBox();
            this.tableTrajectory = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.comboTrajFile = new System.Windows.Forms.ComboBox();
            this.checkBoxFileLooping = new System.Windows.Forms.CheckBox();
            this.buttonOpenInTrajectoryEditor = new System.Windows.Forms.Button();
            this.radioTraj3gpp = new System.Windows.Forms.RadioButton();
            this.radioTrajFile = new System.Windows.Forms.RadioButton();
            this.radioTrajCircle = new System.Windows.Forms.RadioButton();
            this.radioTrajStatic = new System.Windows.Forms.RadioButton();
            this.flowTrajectoryCircle = new System.Windows.Forms.FlowLayoutPanel();
            this.labelTrajCircDiam = new System.Windows.Forms.Label();
            this.numericTrajCircDiam = new TalriTiaAppControls.Controls.NumericCtrl();
            this.labelTrajCircSpeed = new System.Windows.Forms.Label();
            this.numericTrajCircSpeed = new TalriTiaAppControls.Controls.NumericCtrl();
            this.radioTrajCircClock = new System.Windows.Forms.RadioButton();
            this.radioTrajCircAntiClock = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxEnvironment = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxEnvironment = new System.Windows.Forms.ComboBox();
            this.radioButtonEnvironmentFile = new System.Windows.Forms.RadioButton();
            this.radioButtonEnvironmentNone = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonVehicleNone = new System.Windows.Forms.RadioButton();
            this.radioButtonVehicleFile = new System.Windows.Forms.RadioButton();
            this.comboBoxVehicle = new System.Windows.Forms.ComboBox();
            this.groupBoxVehicle = new System.Windows.Forms.GroupBox();
            this.tableEphemeris = new System.Windows.Forms.TableLayoutPanel();
            this.tvEphemeris = new GsgUi.Editors.ScenarioEditor.Tabs.CommonControls.EphemerisFilesView();
            this.flowEphemerisButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonNavdataEdit = new System.Windows.Forms.Button();
            this.buttonNavdataDownload = new System.Windows.Forms.Button();
            this.buttonRinexEditor = new System.Windows.Forms.Button();
            this.flowEphemerisRadioButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.radioNavdataFiles = new System.Windows.Forms.RadioButton();
            this.radioNavdataDownload = new System.Windows.Forms.RadioButton();
            this.radioNavdataDefault = new System.Windows.Forms.RadioButton();
            this.groupBoxNavdata = new System.Windows.Forms.GroupBox();
            this.groupBoxEvents.SuspendLayout();
            this.tableEvents.SuspendLayout();
            this.groupBoxTrajectory.SuspendLayout();
            this.tableTrajectory.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowTrajectoryCircle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajCircDiam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajCircSpeed)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxEnvironment.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxVehicle.SuspendLayout();
            this.tableEphemeris.SuspendLayout();
            this.flowEphemerisButtons.SuspendLayout();
            this.flowEphemerisRadioButtons.SuspendLayout();
            this.groupBoxNavdata.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxEvents
            // 
            this.groupBoxEvents.Controls.Add(this.tableEvents);
            this.groupBoxEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxEvents.Location = new System.Drawing.Point(3, 134);
            this.groupBoxEvents.Name = "groupBoxEvents";
            this.groupBoxEvents.Size = new System.Drawing.Size(614, 77);
            this.groupBoxEvents.TabIndex = 2;
            this.groupBoxEvents.TabStop = false;
            this.groupBoxEvents.Text = "Events";
            // 
            // tableEvents
            // 
            this.tableEvents.AutoSize = true;
            this.tableEvents.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableEvents.ColumnCount = 3;
            this.tableEvents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableEvents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableEvents.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableEvents.Controls.Add(this.radioEventsNone, 0, 0);
            this.tableEvents.Controls.Add(this.buttonOpenInEventsEditor, 2, 1);
            this.tableEvents.Controls.Add(this.radioEventsFile, 0, 1);
            this.tableEvents.Controls.Add(this.comboEventsFile, 1, 1);
            this.tableEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tableEvents.Location = new System.Drawing.Point(3, 16);
            this.tableEvents.Name = "tableEvents";
            this.tableEvents.RowCount = 2;
            this.tableEvents.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableEvents.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableEvents.Size = new System.Drawing.Size(608, 58);
            this.tableEvents.TabIndex = 3;
            // 
            // radioEventsNone
            // 
            this.radioEventsNone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioEventsNone.AutoSize = true;
            this.radioEventsNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioEventsNone.Location = new System.Drawing.Point(3, 3);
            this.radioEventsNone.Name = "radioEventsNone";
            this.radioEventsNone.Size = new System.Drawing.Size(51, 17);
            this.radioEventsNone.TabIndex = 0;
            this.radioEventsNone.TabStop = true;
            this.radioEventsNone.Text = "None";
            this.radioEventsNone.UseVisualStyleBackColor = true;
            this.radioEventsNone.CheckedChanged += new System.EventHandler(this.OnEventsViewChanged);
            // 
            // buttonOpenInEventsEditor
            // 
            this.buttonOpenInEventsEditor.AutoSize = true;
            this.buttonOpenInEventsEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOpenInEventsEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOpenInEventsEditor.Image = global::GsgUi.Properties.Resources.icoEventsEditor16x16;
            this.buttonOpenInEventsEditor.Location = new System.Drawing.Point(577, 26);
            this.buttonOpenInEventsEditor.Name = "buttonOpenInEventsEditor";
            this.buttonOpenInEventsEditor.Padding = new System.Windows.Forms.Padding(3);
            this.buttonOpenInEventsEditor.Size = new System.Drawing.Size(28, 29);
            this.buttonOpenInEventsEditor.TabIndex = 304;
            this.buttonOpenInEventsEditor.UseVisualStyleBackColor = true;
            this.buttonOpenInEventsEditor.Click += new System.EventHandler(this.OnBtnOpenInEventsEditor);
            // 
            // radioEventsFile
            // 
            this.radioEventsFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioEventsFile.AutoSize = true;
            this.radioEventsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioEventsFile.Location = new System.Drawing.Point(3, 32);
            this.radioEventsFile.Name = "radioEventsFile";
            this.radioEventsFile.Size = new System.Drawing.Size(41, 17);
            this.radioEventsFile.TabIndex = 1;
            this.radioEventsFile.TabStop = true;
            this.radioEventsFile.Text = "File";
            this.radioEventsFile.UseVisualStyleBackColor = true;
            this.radioEventsFile.CheckedChanged += new System.EventHandler(this.OnEventsViewChanged);
            // 
            // comboEventsFile
            // 
            this.comboEventsFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEventsFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEventsFile.Enabled = false;
            this.comboEventsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboEventsFile.FormattingEnabled = true;
            this.comboEventsFile.Location = new System.Drawing.Point(60, 30);
            this.comboEventsFile.MinimumSize = new System.Drawing.Size(150, 0);
            this.comboEventsFile.Name = "comboEventsFile";
            this.comboEventsFile.Size = new System.Drawing.Size(511, 21);
            this.comboEventsFile.TabIndex = 2;
            this.comboEventsFile.DropDown += new System.EventHandler(this.OnEventsFilesDropDown);
            this.comboEventsFile.SelectedIndexChanged += new System.EventHandler(this.OnEventsViewChanged);
            // 
            // groupBoxTrajectory
            // 
            this.groupBoxTrajectory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTrajectory.Controls.Add(this.tableTrajectory);
            this.groupBoxTrajectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTrajectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxTrajectory.Location = new System.Drawing.Point(3, 3);
            this.groupBoxTrajectory.Name = "groupBoxTrajectory";
            this.groupBoxTrajectory.Size = new System.Drawing.Size(614, 125);
            this.groupBoxTrajectory.TabIndex = 0;
            this.groupBoxTrajectory.TabStop = false;
            this.groupBoxTrajectory.Text = "Trajectory";
            // 
            // tableTrajectory
            // 
            this.tableTrajectory.AutoSize = true;
            this.tableTrajectory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableTrajectory.ColumnCount = 2;
            this.tableTrajectory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableTrajectory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableTrajectory.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableTrajectory.Controls.Add(this.radioTraj3gpp, 0, 3);
            this.tableTrajectory.Controls.Add(this.radioTrajFile, 0, 0);
            this.tableTrajectory.Controls.Add(this.radioTrajCircle, 0, 1);
            this.tableTrajectory.Controls.Add(this.radioTrajStatic, 0, 2);
            this.tableTrajectory.Controls.Add(this.flowTrajectoryCircle, 1, 1);
            this.tableTrajectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableTrajectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tableTrajectory.Location = new System.Drawing.Point(3, 16);
            this.tableTrajectory.Name = "tableTrajectory";
            this.tableTrajectory.RowCount = 4;
            this.tableTrajectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTrajectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTrajectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTrajectory.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableTrajectory.Size = new System.Drawing.Size(608, 106);
            this.tableTrajectory.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.comboTrajFile);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxFileLooping);
            this.flowLayoutPanel1.Controls.Add(this.buttonOpenInTrajectoryEditor);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(59, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(549, 34);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // comboTrajFile
            // 
            this.comboTrajFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboTrajFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTrajFile.Enabled = false;
            this.comboTrajFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comboTrajFile.FormattingEnabled = true;
            this.comboTrajFile.Location = new System.Drawing.Point(3, 6);
            this.comboTrajFile.MinimumSize = new System.Drawing.Size(350, 0);
            this.comboTrajFile.Name = "comboTrajFile";
            this.comboTrajFile.Size = new System.Drawing.Size(350, 21);
            this.comboTrajFile.Sorted = true;
            this.comboTrajFile.TabIndex = 5;
            this.comboTrajFile.DropDown += new System.EventHandler(this.OnTrajFilesDropDown);
            this.comboTrajFile.SelectedIndexChanged += new System.EventHandler(this.OnTrajFileViewChanged);
            // 
            // checkBoxFileLooping
            // 
            this.checkBoxFileLooping.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxFileLooping.AutoSize = true;
            this.checkBoxFileLooping.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.checkBoxFileLooping.Location = new System.Drawing.Point(359, 8);
            this.checkBoxFileLooping.Name = "checkBoxFileLooping";
            this.checkBoxFileLooping.Size = new System.Drawing.Size(64, 17);
            this.checkBoxFileLooping.TabIndex = 6;
            this.checkBoxFileLooping.Text = "Looping";
            this.checkBoxFileLooping.UseVisualStyleBackColor = true;
            this.checkBoxFileLooping.CheckedChanged += new System.EventHandler(this.OnTrajFileLoopingChecked);
            // 
            // buttonOpenInTrajectoryEditor
            // 
            this.buttonOpenInTrajectoryEditor.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonOpenInTrajectoryEditor.AutoSize = true;
            this.buttonOpenInTrajectoryEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOpenInTrajectoryEditor.Image = global::GsgUi.Properties.Resources.icoTrajectoryEditor16x16;
            this.buttonOpenInTrajectoryEditor.Location = new System.Drawing.Point(429, 3);
            this.buttonOpenInTrajectoryEditor.Name = "buttonOpenInTrajectoryEditor";
            this.buttonOpenInTrajectoryEditor.Padding = new System.Windows.Forms.Padding(3);
            this.buttonOpenInTrajectoryEditor.Size = new System.Drawing.Size(28, 28);
            this.buttonOpenInTrajectoryEditor.TabIndex = 304;
            this.buttonOpenInTrajectoryEditor.UseVisualStyleBackColor = true;
            this.buttonOpenInTrajectoryEditor.Click += new System.EventHandler(this.OnBtnOpenInTrajectoryEditor);
            // 
            // radioTraj3gpp
            // 
            this.radioTraj3gpp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioTraj3gpp.AutoSize = true;
            this.radioTraj3gpp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioTraj3gpp.Location = new System.Drawing.Point(3, 86);
            this.radioTraj3gpp.Name = "radioTraj3gpp";
            this.radioTraj3gpp.Size = new System.Drawing.Size(53, 17);
            this.radioTraj3gpp.TabIndex = 3;
            this.radioTraj3gpp.TabStop = true;
            this.radioTraj3gpp.Text = "3GPP";
            this.radioTraj3gpp.UseVisualStyleBackColor = true;
            this.radioTraj3gpp.CheckedChanged += new System.EventHandler(this.OnTrajTypeViewChanged);
            // 
            // radioTrajFile
            // 
            this.radioTrajFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioTrajFile.AutoSize = true;
            this.radioTrajFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioTrajFile.Location = new System.Drawing.Point(3, 8);
            this.radioTrajFile.Name = "radioTrajFile";
            this.radioTrajFile.Size = new System.Drawing.Size(41, 17);
            this.radioTrajFile.TabIndex = 0;
            this.radioTrajFile.TabStop = true;
            this.radioTrajFile.Text = "File";
            this.radioTrajFile.UseVisualStyleBackColor = true;
            this.radioTrajFile.CheckedChanged += new System.EventHandler(this.OnTrajTypeViewChanged);
            // 
            // radioTrajCircle
            // 
            this.radioTrajCircle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioTrajCircle.AutoSize = true;
            this.radioTrajCircle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioTrajCircle.Location = new System.Drawing.Point(3, 38);
            this.radioTrajCircle.Name = "radioTrajCircle";
            this.radioTrajCircle.Size = new System.Drawing.Size(51, 17);
            this.radioTrajCircle.TabIndex = 1;
            this.radioTrajCircle.TabStop = true;
            this.radioTrajCircle.Text = "Circle";
            this.radioTrajCircle.UseVisualStyleBackColor = true;
            this.radioTrajCircle.CheckedChanged += new System.EventHandler(this.OnTrajTypeViewChanged);
            // 
            // radioTrajStatic
            // 
            this.radioTrajStatic.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioTrajStatic.AutoSize = true;
            this.radioTrajStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioTrajStatic.Location = new System.Drawing.Point(3, 63);
            this.radioTrajStatic.Name = "radioTrajStatic";
            this.radioTrajStatic.Size = new System.Drawing.Size(52, 17);
            this.radioTrajStatic.TabIndex = 2;
            this.radioTrajStatic.TabStop = true;
            this.radioTrajStatic.Text = "Static";
            this.radioTrajStatic.UseVisualStyleBackColor = true;
            this.radioTrajStatic.CheckedChanged += new System.EventHandler(this.OnTrajTypeViewChanged);
            // 
            // flowTrajectoryCircle
            // 
            this.flowTrajectoryCircle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.flowTrajectoryCircle.AutoSize = true;
            this.flowTrajectoryCircle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowTrajectoryCircle.Controls.Add(this.labelTrajCircDiam);
            this.flowTrajectoryCircle.Controls.Add(this.numericTrajCircDiam);
            this.flowTrajectoryCircle.Controls.Add(this.labelTrajCircSpeed);
            this.flowTrajectoryCircle.Controls.Add(this.numericTrajCircSpeed);
            this.flowTrajectoryCircle.Controls.Add(this.radioTrajCircClock);
            this.flowTrajectoryCircle.Controls.Add(this.radioTrajCircAntiClock);
            this.flowTrajectoryCircle.Location = new System.Drawing.Point(59, 34);
            this.flowTrajectoryCircle.Margin = new System.Windows.Forms.Padding(0);
            this.flowTrajectoryCircle.Name = "flowTrajectoryCircle";
            this.flowTrajectoryCircle.Size = new System.Drawing.Size(549, 26);
            this.flowTrajectoryCircle.TabIndex = 6;
            // 
            // labelTrajCircDiam
            // 
            this.labelTrajCircDiam.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTrajCircDiam.AutoSize = true;
            this.labelTrajCircDiam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelTrajCircDiam.Location = new System.Drawing.Point(3, 6);
            this.labelTrajCircDiam.Name = "labelTrajCircDiam";
            this.labelTrajCircDiam.Size = new System.Drawing.Size(49, 13);
            this.labelTrajCircDiam.TabIndex = 1;
            this.labelTrajCircDiam.Text = "Diameter";
            // 
            // numericTrajCircDiam
            // 
            this.numericTrajCircDiam.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.numericTrajCircDiam.DecimalPlaces = 1;
            this.numericTrajCircDiam.DoubleMaximum = 100D;
            this.numericTrajCircDiam.DoubleMinimum = 0D;
            this.numericTrajCircDiam.DoubleValue = 0D;
            this.numericTrajCircDiam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numericTrajCircDiam.IntMaximum = 100;
            this.numericTrajCircDiam.IntMinimum = 0;
            this.numericTrajCircDiam.IntValue = 0;
            this.numericTrajCircDiam.Location = new System.Drawing.Point(58, 3);
            this.numericTrajCircDiam.Name = "numericTrajCircDiam";
            this.numericTrajCircDiam.SelectAllOnEnter = false;
            this.numericTrajCircDiam.Size = new System.Drawing.Size(53, 20);
            this.numericTrajCircDiam.TabIndex = 0;
            this.numericTrajCircDiam.ValueChanged += new System.EventHandler(this.OnTrajCircleViewChanged);
            this.numericTrajCircDiam.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // labelTrajCircSpeed
            // 
            this.labelTrajCircSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTrajCircSpeed.AutoSize = true;
            this.labelTrajCircSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.labelTrajCircSpeed.Location = new System.Drawing.Point(117, 6);
            this.labelTrajCircSpeed.Name = "labelTrajCircSpeed";
            this.labelTrajCircSpeed.Size = new System.Drawing.Size(38, 13);
            this.labelTrajCircSpeed.TabIndex = 3;
            this.labelTrajCircSpeed.Text = "Speed";
            // 
            // numericTrajCircSpeed
            // 
            this.numericTrajCircSpeed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.numericTrajCircSpeed.DecimalPlaces = 1;
            this.numericTrajCircSpeed.DoubleMaximum = 100D;
            this.numericTrajCircSpeed.DoubleMinimum = 0D;
            this.numericTrajCircSpeed.DoubleValue = 0D;
            this.numericTrajCircSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.numericTrajCircSpeed.IntMaximum = 100;
            this.numericTrajCircSpeed.IntMinimum = 0;
            this.numericTrajCircSpeed.IntValue = 0;
            this.numericTrajCircSpeed.Location = new System.Drawing.Point(161, 3);
            this.numericTrajCircSpeed.Name = "numericTrajCircSpeed";
            this.numericTrajCircSpeed.SelectAllOnEnter = false;
            this.numericTrajCircSpeed.Size = new System.Drawing.Size(53, 20);
            this.numericTrajCircSpeed.TabIndex = 2;
            this.numericTrajCircSpeed.ValueChanged += new System.EventHandler(this.OnTrajCircleViewChanged);
            this.numericTrajCircSpeed.Enter += new System.EventHandler(this.OnControlEnter);
            // 
            // radioTrajCircClock
            // 
            this.radioTrajCircClock.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioTrajCircClock.AutoSize = true;
            this.radioTrajCircClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioTrajCircClock.Location = new System.Drawing.Point(220, 4);
            this.radioTrajCircClock.Name = "radioTrajCircClock";
            this.radioTrajCircClock.Size = new System.Drawing.Size(73, 17);
            this.radioTrajCircClock.TabIndex = 4;
            this.radioTrajCircClock.TabStop = true;
            this.radioTrajCircClock.Text = "Clockwise";
            this.radioTrajCircClock.UseVisualStyleBackColor = true;
            this.radioTrajCircClock.CheckedChanged += new System.EventHandler(this.OnTrajCircleViewChanged);
            // 
            // radioTrajCircAntiClock
            // 
            this.radioTrajCircAntiClock.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radioTrajCircAntiClock.AutoSize = true;
            this.radioTrajCircAntiClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioTrajCircAntiClock.Location = new System.Drawing.Point(299, 4);
            this.radioTrajCircAntiClock.Name = "radioTrajCircAntiClock";
            this.radioTrajCircAntiClock.Size = new System.Drawing.Size(94, 17);
            this.radioTrajCircAntiClock.TabIndex = 5;
            this.radioTrajCircAntiClock.TabStop = true;
            this.radioTrajCircAntiClock.Text = "Anti-Clockwise";
            this.radioTrajCircAntiClock.UseVisualStyleBackColor = true;
            this.radioTrajCircAntiClock.CheckedChanged += new System.EventHandler(this.OnTrajCircleViewChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxNavdata, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxVehicle, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxTrajectory, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxEvents, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxEnvironment, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(620, 531);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // groupBoxEnvironment
            // 
            this.groupBoxEnvironment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxEnvironment.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxEnvironment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxEnvironment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxEnvironment.Location = new System.Drawing.Point(3, 217);
            this.groupBoxEnvironment.Name = "groupBoxEnvironment";
            this.groupBoxEnvironment.Size = new System.Drawing.Size(614, 69);
            this.groupBoxEnvironment.TabIndex = 3;
            this.groupBoxEnvironment.TabStop = false;
            this.groupBoxEnvironment.Text = "Environment";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.comboBoxEnvironment, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonEnvironmentFile, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonEnvironmentNone, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(608, 50);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // comboBoxEnvironment
            // 
            this.comboBoxEnvironment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnvironment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxEnvironment.FormattingEnabled = true;
            this.comboBoxEnvironment.Location = new System.Drawing.Point(60, 26);
            this.comboBoxEnvironment.Name = "comboBoxEnvironment";
            this.comboBoxEnvironment.Size = new System.Drawing.Size(545, 21);
            this.comboBoxEnvironment.TabIndex = 0;
            this.comboBoxEnvironment.DropDown += new System.EventHandler(this.OnEnvironmentFileDropDown);
            this.comboBoxEnvironment.SelectedIndexChanged += new System.EventHandler(this.OnEnvironmentViewChanged);
            // 
            // radioButtonEnvironmentFile
            // 
            this.radioButtonEnvironmentFile.AutoSize = true;
            this.radioButtonEnvironmentFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radioButtonEnvironmentFile.Location = new System.Drawing.Point(3, 26);
            this.radioButtonEnvironmentFile.Name = "radioButtonEnvironmentFile";
            this.radioButtonEnvironmentFile.Size = new System.Drawing.Size(41, 17);
            this.radioButtonEnvironmentFile.TabIndex = 1;
            this.radioButtonEnvironmentFile.TabStop = true;
            this.radioButtonEnvironmentFile.Text = "File";
            this.radioButtonEnvironmentFile.UseVisualStyleBackColor = true;
            this.radioButtonEnvironmentFile.CheckedChanged += new System.EventHandler(this.OnEnvironmentViewChanged);
            // 
            // radioButtonEnvironmentNone
            // 
            this.radioButtonEnvironmentNone.AutoSize = true;
            this.radioButtonEnvironmentNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radioButtonEnvironmentNone.Location = new System.Drawing.Point(3, 3);
            this.radioButtonEnvironmentNone.Name = "radioButtonEnvironmentNone";
            this.radioButtonEnvironmentNone.Size = new System.Drawing.Size(51, 17);
            this.radioButtonEnvironmentNone.TabIndex = 2;
            this.radioButtonEnvironmentNone.TabStop = true;
            this.radioButtonEnvironmentNone.Text = "None";
            this.radioButtonEnvironmentNone.UseVisualStyleBackColor = true;
            this.radioButtonEnvironmentNone.CheckedChanged += new System.EventHandler(this.OnEnvironmentViewChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.comboBoxVehicle, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.radioButtonVehicleFile, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.radioButtonVehicleNone, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(608, 50);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // radioButtonVehicleNone
            // 
            this.radioButtonVehicleNone.AutoSize = true;
            this.radioButtonVehicleNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radioButtonVehicleNone.Location = new System.Drawing.Point(3, 3);
            this.radioButtonVehicleNone.Name = "radioButtonVehicleNone";
            this.radioButtonVehicleNone.Size = new System.Drawing.Size(51, 17);
            this.radioButtonVehicleNone.TabIndex = 2;
            this.radioButtonVehicleNone.Text = "None";
            this.radioButtonVehicleNone.UseVisualStyleBackColor = true;
            this.radioButtonVehicleNone.CheckedChanged += new System.EventHandler(this.OnVehicleViewChanged);
            // 
            // radioButtonVehicleFile
            // 
            this.radioButtonVehicleFile.AutoSize = true;
            this.radioButtonVehicleFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radioButtonVehicleFile.Location = new System.Drawing.Point(3, 26);
            this.radioButtonVehicleFile.Name = "radioButtonVehicleFile";
            this.radioButtonVehicleFile.Size = new System.Drawing.Size(41, 17);
            this.radioButtonVehicleFile.TabIndex = 1;
            this.radioButtonVehicleFile.Text = "File";
            this.radioButtonVehicleFile.UseVisualStyleBackColor = true;
            this.radioButtonVehicleFile.CheckedChanged += new System.EventHandler(this.OnVehicleViewChanged);
            // 
            // comboBoxVehicle
            // 
            this.comboBoxVehicle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxVehicle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.comboBoxVehicle.FormattingEnabled = true;
            this.comboBoxVehicle.Location = new System.Drawing.Point(60, 26);
            this.comboBoxVehicle.Name = "comboBoxVehicle";
            this.comboBoxVehicle.Size = new System.Drawing.Size(545, 21);
            this.comboBoxVehicle.TabIndex = 0;
            this.comboBoxVehicle.DropDown += new System.EventHandler(this.OnVehicleFileDropDown);
            this.comboBoxVehicle.SelectedIndexChanged += new System.EventHandler(this.OnVehicleViewChanged);
            // 
            // groupBoxVehicle
            // 
            this.groupBoxVehicle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxVehicle.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxVehicle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxVehicle.Location = new System.Drawing.Point(3, 292);
            this.groupBoxVehicle.Name = "groupBoxVehicle";
            this.groupBoxVehicle.Size = new System.Drawing.Size(614, 69);
            this.groupBoxVehicle.TabIndex = 5;
            this.groupBoxVehicle.TabStop = false;
            this.groupBoxVehicle.Text = "Vehicle";
            // 
            // tableEphemeris
            // 
            this.tableEphemeris.ColumnCount = 2;
            this.tableEphemeris.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableEphemeris.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableEphemeris.Controls.Add(this.flowEphemerisRadioButtons, 0, 0);
            this.tableEphemeris.Controls.Add(this.flowEphemerisButtons, 1, 0);
            this.tableEphemeris.Controls.Add(this.tvEphemeris, 0, 1);
            this.tableEphemeris.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableEphemeris.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tableEphemeris.Location = new System.Drawing.Point(3, 16);
            this.tableEphemeris.Name = "tableEphemeris";
            this.tableEphemeris.RowCount = 2;
            this.tableEphemeris.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableEphemeris.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableEphemeris.Size = new System.Drawing.Size(608, 142);
            this.tableEphemeris.TabIndex = 8;
            // 
            // tvEphemeris
            // 
            this.tableEphemeris.SetColumnSpan(this.tvEphemeris, 2);
            this.tvEphemeris.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvEphemeris.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tvEphemeris.Location = new System.Drawing.Point(3, 43);
            this.tvEphemeris.Name = "tvEphemeris";
            this.tvEphemeris.Size = new System.Drawing.Size(602, 96);
            this.tvEphemeris.TabIndex = 7;
            this.tvEphemeris.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnEphemeris_SelectedIndexChanged);
            // 
            // flowEphemerisButtons
            // 
            this.flowEphemerisButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flowEphemerisButtons.AutoSize = true;
            this.flowEphemerisButtons.Controls.Add(this.buttonRinexEditor);
            this.flowEphemerisButtons.Controls.Add(this.buttonNavdataDownload);
            this.flowEphemerisButtons.Controls.Add(this.buttonNavdataEdit);
            this.flowEphemerisButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowEphemerisButtons.Location = new System.Drawing.Point(497, 3);
            this.flowEphemerisButtons.Name = "flowEphemerisButtons";
            this.flowEphemerisButtons.Size = new System.Drawing.Size(108, 34);
            this.flowEphemerisButtons.TabIndex = 6;
            // 
            // buttonNavdataEdit
            // 
            this.buttonNavdataEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNavdataEdit.Enabled = false;
            this.buttonNavdataEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonNavdataEdit.Image")));
            this.buttonNavdataEdit.Location = new System.Drawing.Point(3, 3);
            this.buttonNavdataEdit.Name = "buttonNavdataEdit";
            this.buttonNavdataEdit.Size = new System.Drawing.Size(30, 28);
            this.buttonNavdataEdit.TabIndex = 6;
            this.buttonNavdataEdit.UseVisualStyleBackColor = true;
            this.buttonNavdataEdit.Click += new System.EventHandler(this.OnNavdataChangeFiles);
            // 
            // buttonNavdataDownload
            // 
            this.buttonNavdataDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNavdataDownload.AutoSize = true;
            this.buttonNavdataDownload.Enabled = false;
            this.buttonNavdataDownload.Image = global::GsgUi.Properties.Resources.icoUploader16x16;
            this.buttonNavdataDownload.Location = new System.Drawing.Point(39, 3);
            this.buttonNavdataDownload.Name = "buttonNavdataDownload";
            this.buttonNavdataDownload.Size = new System.Drawing.Size(30, 28);
            this.buttonNavdataDownload.TabIndex = 7;
            this.buttonNavdataDownload.UseVisualStyleBackColor = true;
            this.buttonNavdataDownload.Click += new System.EventHandler(this.OnNavdataDownload);
            // 
            // buttonRinexEditor
            // 
            this.buttonRinexEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRinexEditor.Enabled = false;
            this.buttonRinexEditor.Image = ((System.Drawing.Image)(resources.GetObject("buttonRinexEditor.Image")));
            this.buttonRinexEditor.Location = new System.Drawing.Point(75, 3);
            this.buttonRinexEditor.Name = "buttonRinexEditor";
            this.buttonRinexEditor.Size = new System.Drawing.Size(30, 28);
            this.buttonRinexEditor.TabIndex = 8;
            this.buttonRinexEditor.UseVisualStyleBackColor = true;
            this.buttonRinexEditor.Click += new System.EventHandler(this.OnRinexEditorOpen);
            // 
            // flowEphemerisRadioButtons
            // 
            this.flowEphemerisRadioButtons.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.flowEphemerisRadioButtons.AutoSize = true;
            this.flowEphemerisRadioButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowEphemerisRadioButtons.Controls.Add(this.radioNavdataDefault);
            this.flowEphemerisRadioButtons.Controls.Add(this.radioNavdataDownload);
            this.flowEphemerisRadioButtons.Controls.Add(this.radioNavdataFiles);
            this.flowEphemerisRadioButtons.Location = new System.Drawing.Point(3, 8);
            this.flowEphemerisRadioButtons.Name = "flowEphemerisRadioButtons";
            this.flowEphemerisRadioButtons.Size = new System.Drawing.Size(191, 23);
            this.flowEphemerisRadioButtons.TabIndex = 0;
            // 
            // radioNavdataFiles
            // 
            this.radioNavdataFiles.AutoSize = true;
            this.radioNavdataFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioNavdataFiles.Location = new System.Drawing.Point(147, 3);
            this.radioNavdataFiles.Name = "radioNavdataFiles";
            this.radioNavdataFiles.Size = new System.Drawing.Size(41, 17);
            this.radioNavdataFiles.TabIndex = 0;
            this.radioNavdataFiles.TabStop = true;
            this.radioNavdataFiles.Text = "File";
            this.radioNavdataFiles.UseVisualStyleBackColor = true;
            this.radioNavdataFiles.CheckedChanged += new System.EventHandler(this.OnNavdataViewChanged);
            // 
            // radioNavdataDownload
            // 
            this.radioNavdataDownload.AutoSize = true;
            this.radioNavdataDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioNavdataDownload.Location = new System.Drawing.Point(68, 3);
            this.radioNavdataDownload.Name = "radioNavdataDownload";
            this.radioNavdataDownload.Size = new System.Drawing.Size(73, 17);
            this.radioNavdataDownload.TabIndex = 2;
            this.radioNavdataDownload.TabStop = true;
            this.radioNavdataDownload.Text = "Download";
            this.radioNavdataDownload.UseVisualStyleBackColor = true;
            this.radioNavdataDownload.CheckedChanged += new System.EventHandler(this.OnNavdataViewChanged);
            // 
            // radioNavdataDefault
            // 
            this.radioNavdataDefault.AutoSize = true;
            this.radioNavdataDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioNavdataDefault.Location = new System.Drawing.Point(3, 3);
            this.radioNavdataDefault.Name = "radioNavdataDefault";
            this.radioNavdataDefault.Size = new System.Drawing.Size(59, 17);
            this.radioNavdataDefault.TabIndex = 1;
            this.radioNavdataDefault.TabStop = true;
            this.radioNavdataDefault.Text = "Default";
            this.radioNavdataDefault.UseVisualStyleBackColor = true;
            this.radioNavdataDefault.CheckedChanged += new System.EventHandler(this.OnNavdataViewChanged);
            // 
            // groupBoxNavdata
            // 
            this.groupBoxNavdata.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxNavdata.Controls.Add(this.tableEphemeris);
            this.groupBoxNavdata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNavdata.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBoxNavdata.Location = new System.Drawing.Point(3, 367);
            this.groupBoxNavdata.MinimumSize = new System.Drawing.Size(240, 150);
            this.groupBoxNavdata.Name = "groupBoxNavdata";
            this.groupBoxNavdata.Size = new System.Drawing.Size(614, 161);
            this.groupBoxNavdata.TabIndex = 6;
            this.groupBoxNavdata.TabStop = false;
            this.groupBoxNavdata.Text = "Ephemeris";
            // 
            // ScenUcNavigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(620, 500);
            this.Name = "ScenUcNavigation";
            this.Size = new System.Drawing.Size(620, 531);
            this.groupBoxEvents.ResumeLayout(false);
            this.groupBoxEvents.PerformLayout();
            this.tableEvents.ResumeLayout(false);
            this.tableEvents.PerformLayout();
            this.groupBoxTrajectory.ResumeLayout(false);
            this.groupBoxTrajectory.PerformLayout();
            this.tableTrajectory.ResumeLayout(false);
            this.tableTrajectory.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowTrajectoryCircle.ResumeLayout(false);
            this.flowTrajectoryCircle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajCircDiam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrajCircSpeed)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBoxEnvironment.ResumeLayout(false);
            this.groupBoxEnvironment.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxVehicle.ResumeLayout(false);
            this.groupBoxVehicle.PerformLayout();
            this.tableEphemeris.ResumeLayout(false);
            this.tableEphemeris.PerformLayout();
            this.flowEphemerisButtons.ResumeLayout(false);
            this.flowEphemerisButtons.PerformLayout();
            this.flowEphemerisRadioButtons.ResumeLayout(false);
            this.flowEphemerisRadioButtons.PerformLayout();
            this.groupBoxNavdata.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
