namespace GsgUi.Editors.Trajectory.GoogleMaps
{
  partial class GmUcConverter
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GmUcConverter));
      this.tableLayoutPanelFiles = new System.Windows.Forms.TableLayoutPanel();
      this.labelPresets = new System.Windows.Forms.Label();
      this.groupBoxInputTrajectory = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
      this.textBoxSrcPath = new System.Windows.Forms.TextBox();
      this.buttonSrcPath = new System.Windows.Forms.Button();
      this.groupBoxOutputTrajectory = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
      this.buttonDestPath = new System.Windows.Forms.Button();
      this.textBoxDstPath = new System.Windows.Forms.TextBox();
      this.comboBoxAction = new System.Windows.Forms.ComboBox();
      this.comboPresets = new System.Windows.Forms.ComboBox();
      this.buttonApplyPresets = new System.Windows.Forms.Button();
      this.buttonStart = new System.Windows.Forms.Button();
      this.buttonStop = new System.Windows.Forms.Button();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPageDownsampling = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxDownsamplingEnabled = new System.Windows.Forms.CheckBox();
      this.tableLayoutPanelDownsampling = new System.Windows.Forms.TableLayoutPanel();
      this.comboBoxDownsamplingErrorType = new System.Windows.Forms.ComboBox();
      this.numericUpDownMaxError = new TalriTiaAppControls.Controls.NumericCtrl();
      this.labelDownsamplingErrorType = new System.Windows.Forms.Label();
      this.checkBoxUseMaxSpeedChangeCheck = new System.Windows.Forms.CheckBox();
      this.numericMaxSpeedChange = new TalriTiaAppControls.Controls.NumericCtrl();
      this.labelMaxErrorValue = new System.Windows.Forms.Label();
      this.tabPageSmoothing = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxSmoothingEnabled = new System.Windows.Forms.CheckBox();
      this.tableLayoutPanelSmoothingParams = new System.Windows.Forms.TableLayoutPanel();
      this.labelHeadingThreshold = new System.Windows.Forms.Label();
      this.numericHeadingChangeThreshold = new TalriTiaAppControls.Controls.NumericCtrl();
      this.labelMaxAngularVelocity = new System.Windows.Forms.Label();
      this.numericMaxAngularVelocity = new TalriTiaAppControls.Controls.NumericCtrl();
      this.labelMaxVerticalSpeed = new System.Windows.Forms.Label();
      this.numericMaxVerticalSpeed = new TalriTiaAppControls.Controls.NumericCtrl();
      this.labelRoundingPercentConstraint = new System.Windows.Forms.Label();
      this.labelRoundingAbsoluteConstraint = new System.Windows.Forms.Label();
      this.numericRoundingAbsoluteConstraint = new TalriTiaAppControls.Controls.NumericCtrl();
      this.numericRoundingPercentConstraint = new TalriTiaAppControls.Controls.NumericCtrl();
      this.labelMaxAcceleration = new System.Windows.Forms.Label();
      this.numericMaxAcceleration = new TalriTiaAppControls.Controls.NumericCtrl();
      this.tabPageInterpolation = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelInterpolation = new System.Windows.Forms.TableLayoutPanel();
      this.numericInterpol = new TalriTiaAppControls.Controls.NumericCtrl();
      this.labelInterpolationStep = new System.Windows.Forms.Label();
      this.checkBoxInterpolationEnabled = new System.Windows.Forms.CheckBox();
      this.tabPageOtherSettings = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.numericSpeed = new TalriTiaAppControls.Controls.NumericCtrl();
      this.checkBoxSpeed = new System.Windows.Forms.CheckBox();
      this.checkBoxAlt = new System.Windows.Forms.CheckBox();
      this.numericAltitude = new TalriTiaAppControls.Controls.NumericCtrl();
      this.tabPageNmea = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.labelStationayPeriodExplanation = new System.Windows.Forms.Label();
      this.flowLayoutPanelNmea = new System.Windows.Forms.FlowLayoutPanel();
      this.checkBoxStationaryPeriod = new System.Windows.Forms.CheckBox();
      this.numericStationaryPeriod = new TalriTiaAppControls.Controls.NumericCtrl();
      this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.tableLayoutPanelFiles.SuspendLayout();
      this.groupBoxInputTrajectory.SuspendLayout();
      this.tableLayoutPanel8.SuspendLayout();
      this.groupBoxOutputTrajectory.SuspendLayout();
      this.tableLayoutPanel9.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPageDownsampling.SuspendLayout();
      this.tableLayoutPanel6.SuspendLayout();
      this.tableLayoutPanelDownsampling.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxError)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxSpeedChange)).BeginInit();
      this.tabPageSmoothing.SuspendLayout();
      this.tableLayoutPanel7.SuspendLayout();
      this.tableLayoutPanelSmoothingParams.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericHeadingChangeThreshold)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxAngularVelocity)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxVerticalSpeed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericRoundingAbsoluteConstraint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericRoundingPercentConstraint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxAcceleration)).BeginInit();
      this.tabPageInterpolation.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanelInterpolation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericInterpol)).BeginInit();
      this.tabPageOtherSettings.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericSpeed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericAltitude)).BeginInit();
      this.tabPageNmea.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      this.flowLayoutPanelNmea.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericStationaryPeriod)).BeginInit();
      this.tableLayoutPanel10.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanelFiles
      // 
      this.tableLayoutPanelFiles.AutoSize = true;
      this.tableLayoutPanelFiles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelFiles.ColumnCount = 3;
      this.tableLayoutPanelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelFiles.Controls.Add(this.labelPresets, 0, 2);
      this.tableLayoutPanelFiles.Controls.Add(this.groupBoxInputTrajectory, 0, 0);
      this.tableLayoutPanelFiles.Controls.Add(this.groupBoxOutputTrajectory, 0, 1);
      this.tableLayoutPanelFiles.Controls.Add(this.comboPresets, 0, 3);
      this.tableLayoutPanelFiles.Controls.Add(this.buttonApplyPresets, 2, 3);
      this.tableLayoutPanelFiles.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelFiles.Location = new System.Drawing.Point(3, 3);
      this.tableLayoutPanelFiles.Name = "tableLayoutPanelFiles";
      this.tableLayoutPanelFiles.RowCount = 4;
      this.tableLayoutPanelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelFiles.Size = new System.Drawing.Size(623, 187);
      this.tableLayoutPanelFiles.TabIndex = 0;
      // 
      // labelPresets
      // 
      this.labelPresets.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.labelPresets.AutoSize = true;
      this.labelPresets.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelPresets.Location = new System.Drawing.Point(3, 145);
      this.labelPresets.Name = "labelPresets";
      this.labelPresets.Size = new System.Drawing.Size(42, 13);
      this.labelPresets.TabIndex = 8;
      this.labelPresets.Text = "Presets";
      // 
      // groupBoxInputTrajectory
      // 
      this.groupBoxInputTrajectory.AutoSize = true;
      this.groupBoxInputTrajectory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelFiles.SetColumnSpan(this.groupBoxInputTrajectory, 3);
      this.groupBoxInputTrajectory.Controls.Add(this.tableLayoutPanel8);
      this.groupBoxInputTrajectory.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxInputTrajectory.Location = new System.Drawing.Point(3, 3);
      this.groupBoxInputTrajectory.Name = "groupBoxInputTrajectory";
      this.groupBoxInputTrajectory.Size = new System.Drawing.Size(617, 53);
      this.groupBoxInputTrajectory.TabIndex = 11;
      this.groupBoxInputTrajectory.TabStop = false;
      this.groupBoxInputTrajectory.Text = "Input trajectory";
      // 
      // tableLayoutPanel8
      // 
      this.tableLayoutPanel8.AutoSize = true;
      this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel8.ColumnCount = 2;
      this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel8.Controls.Add(this.textBoxSrcPath, 0, 0);
      this.tableLayoutPanel8.Controls.Add(this.buttonSrcPath, 1, 0);
      this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanel8.Name = "tableLayoutPanel8";
      this.tableLayoutPanel8.RowCount = 1;
      this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
      this.tableLayoutPanel8.Size = new System.Drawing.Size(611, 34);
      this.tableLayoutPanel8.TabIndex = 0;
      // 
      // textBoxSrcPath
      // 
      this.textBoxSrcPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxSrcPath.Enabled = false;
      this.textBoxSrcPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F);
      this.textBoxSrcPath.Location = new System.Drawing.Point(3, 6);
      this.textBoxSrcPath.Name = "textBoxSrcPath";
      this.textBoxSrcPath.ReadOnly = true;
      this.textBoxSrcPath.Size = new System.Drawing.Size(569, 21);
      this.textBoxSrcPath.TabIndex = 1;
      // 
      // buttonSrcPath
      // 
      this.buttonSrcPath.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.buttonSrcPath.Image = ((System.Drawing.Image)(resources.GetObject("buttonSrcPath.Image")));
      this.buttonSrcPath.Location = new System.Drawing.Point(578, 3);
      this.buttonSrcPath.MinimumSize = new System.Drawing.Size(28, 28);
      this.buttonSrcPath.Name = "buttonSrcPath";
      this.buttonSrcPath.Size = new System.Drawing.Size(30, 28);
      this.buttonSrcPath.TabIndex = 2;
      this.buttonSrcPath.UseVisualStyleBackColor = true;
      this.buttonSrcPath.Click += new System.EventHandler(this.OnClickPathSrc);
      // 
      // groupBoxOutputTrajectory
      // 
      this.groupBoxOutputTrajectory.AutoSize = true;
      this.groupBoxOutputTrajectory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelFiles.SetColumnSpan(this.groupBoxOutputTrajectory, 3);
      this.groupBoxOutputTrajectory.Controls.Add(this.tableLayoutPanel9);
      this.groupBoxOutputTrajectory.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxOutputTrajectory.Location = new System.Drawing.Point(3, 62);
      this.groupBoxOutputTrajectory.Name = "groupBoxOutputTrajectory";
      this.groupBoxOutputTrajectory.Size = new System.Drawing.Size(617, 80);
      this.groupBoxOutputTrajectory.TabIndex = 12;
      this.groupBoxOutputTrajectory.TabStop = false;
      this.groupBoxOutputTrajectory.Text = "Output trajectory";
      // 
      // tableLayoutPanel9
      // 
      this.tableLayoutPanel9.AutoSize = true;
      this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel9.ColumnCount = 2;
      this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel9.Controls.Add(this.buttonDestPath, 1, 1);
      this.tableLayoutPanel9.Controls.Add(this.textBoxDstPath, 0, 1);
      this.tableLayoutPanel9.Controls.Add(this.comboBoxAction, 0, 0);
      this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanel9.Name = "tableLayoutPanel9";
      this.tableLayoutPanel9.RowCount = 2;
      this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel9.Size = new System.Drawing.Size(611, 61);
      this.tableLayoutPanel9.TabIndex = 0;
      // 
      // buttonDestPath
      // 
      this.buttonDestPath.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.buttonDestPath.Image = ((System.Drawing.Image)(resources.GetObject("buttonDestPath.Image")));
      this.buttonDestPath.Location = new System.Drawing.Point(578, 30);
      this.buttonDestPath.MinimumSize = new System.Drawing.Size(28, 28);
      this.buttonDestPath.Name = "buttonDestPath";
      this.buttonDestPath.Size = new System.Drawing.Size(30, 28);
      this.buttonDestPath.TabIndex = 5;
      this.buttonDestPath.UseVisualStyleBackColor = true;
      this.buttonDestPath.Click += new System.EventHandler(this.OnClickPathDst);
      // 
      // textBoxDstPath
      // 
      this.textBoxDstPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxDstPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F);
      this.textBoxDstPath.Location = new System.Drawing.Point(3, 33);
      this.textBoxDstPath.Name = "textBoxDstPath";
      this.textBoxDstPath.ReadOnly = true;
      this.textBoxDstPath.Size = new System.Drawing.Size(569, 21);
      this.textBoxDstPath.TabIndex = 4;
      // 
      // comboBoxAction
      // 
      this.comboBoxAction.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAction.FormattingEnabled = true;
      this.comboBoxAction.Location = new System.Drawing.Point(3, 3);
      this.comboBoxAction.Name = "comboBoxAction";
      this.comboBoxAction.Size = new System.Drawing.Size(569, 21);
      this.comboBoxAction.TabIndex = 8;
      this.comboBoxAction.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxActionSelectedIndexChanged);
      // 
      // comboPresets
      // 
      this.comboPresets.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboPresets.FormattingEnabled = true;
      this.comboPresets.Location = new System.Drawing.Point(3, 161);
      this.comboPresets.Name = "comboPresets";
      this.comboPresets.Size = new System.Drawing.Size(568, 21);
      this.comboPresets.TabIndex = 13;
      // 
      // buttonApplyPresets
      // 
      this.buttonApplyPresets.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.buttonApplyPresets.AutoSize = true;
      this.buttonApplyPresets.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonApplyPresets.Location = new System.Drawing.Point(577, 161);
      this.buttonApplyPresets.Name = "buttonApplyPresets";
      this.buttonApplyPresets.Size = new System.Drawing.Size(43, 23);
      this.buttonApplyPresets.TabIndex = 14;
      this.buttonApplyPresets.Text = "Apply";
      this.buttonApplyPresets.UseVisualStyleBackColor = true;
      this.buttonApplyPresets.Click += new System.EventHandler(this.OnButtonApplyPresets);
      // 
      // buttonStart
      // 
      this.buttonStart.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.buttonStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonStart.Enabled = false;
      this.buttonStart.Image = ((System.Drawing.Image)(resources.GetObject("buttonStart.Image")));
      this.buttonStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonStart.Location = new System.Drawing.Point(354, 3);
      this.buttonStart.Name = "buttonStart";
      this.buttonStart.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.buttonStart.Size = new System.Drawing.Size(130, 28);
      this.buttonStart.TabIndex = 2;
      this.buttonStart.Text = "start";
      this.buttonStart.UseVisualStyleBackColor = true;
      this.buttonStart.Click += new System.EventHandler(this.OnClickStart);
      // 
      // buttonStop
      // 
      this.buttonStop.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.buttonStop.Enabled = false;
      this.buttonStop.Image = ((System.Drawing.Image)(resources.GetObject("buttonStop.Image")));
      this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonStop.Location = new System.Drawing.Point(490, 3);
      this.buttonStop.Name = "buttonStop";
      this.buttonStop.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.buttonStop.Size = new System.Drawing.Size(130, 28);
      this.buttonStop.TabIndex = 4;
      this.buttonStop.Text = "stop";
      this.buttonStop.UseVisualStyleBackColor = true;
      this.buttonStop.Click += new System.EventHandler(this.OnClickStop);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelFiles, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel10, 0, 2);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 5;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(629, 647);
      this.tableLayoutPanel1.TabIndex = 5;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPageDownsampling);
      this.tabControl1.Controls.Add(this.tabPageSmoothing);
      this.tabControl1.Controls.Add(this.tabPageInterpolation);
      this.tabControl1.Controls.Add(this.tabPageOtherSettings);
      this.tabControl1.Controls.Add(this.tabPageNmea);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(3, 196);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(623, 247);
      this.tabControl1.TabIndex = 5;
      // 
      // tabPageDownsampling
      // 
      this.tabPageDownsampling.Controls.Add(this.tableLayoutPanel6);
      this.tabPageDownsampling.Location = new System.Drawing.Point(4, 22);
      this.tabPageDownsampling.Name = "tabPageDownsampling";
      this.tabPageDownsampling.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageDownsampling.Size = new System.Drawing.Size(615, 221);
      this.tabPageDownsampling.TabIndex = 0;
      this.tabPageDownsampling.Text = "downsampling";
      this.tabPageDownsampling.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel6
      // 
      this.tableLayoutPanel6.ColumnCount = 1;
      this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel6.Controls.Add(this.checkBoxDownsamplingEnabled, 0, 0);
      this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanelDownsampling, 0, 1);
      this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 3);
      this.tableLayoutPanel6.Name = "tableLayoutPanel6";
      this.tableLayoutPanel6.RowCount = 2;
      this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel6.Size = new System.Drawing.Size(609, 215);
      this.tableLayoutPanel6.TabIndex = 6;
      // 
      // checkBoxDownsamplingEnabled
      // 
      this.checkBoxDownsamplingEnabled.AutoSize = true;
      this.checkBoxDownsamplingEnabled.Location = new System.Drawing.Point(3, 3);
      this.checkBoxDownsamplingEnabled.Name = "checkBoxDownsamplingEnabled";
      this.checkBoxDownsamplingEnabled.Size = new System.Drawing.Size(134, 17);
      this.checkBoxDownsamplingEnabled.TabIndex = 4;
      this.checkBoxDownsamplingEnabled.Text = "downsampling enabled";
      this.checkBoxDownsamplingEnabled.UseVisualStyleBackColor = true;
      this.checkBoxDownsamplingEnabled.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // tableLayoutPanelDownsampling
      // 
      this.tableLayoutPanelDownsampling.AutoSize = true;
      this.tableLayoutPanelDownsampling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelDownsampling.ColumnCount = 5;
      this.tableLayoutPanelDownsampling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelDownsampling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelDownsampling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanelDownsampling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelDownsampling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanelDownsampling.Controls.Add(this.comboBoxDownsamplingErrorType, 1, 0);
      this.tableLayoutPanelDownsampling.Controls.Add(this.numericUpDownMaxError, 4, 0);
      this.tableLayoutPanelDownsampling.Controls.Add(this.labelDownsamplingErrorType, 0, 0);
      this.tableLayoutPanelDownsampling.Controls.Add(this.checkBoxUseMaxSpeedChangeCheck, 0, 1);
      this.tableLayoutPanelDownsampling.Controls.Add(this.numericMaxSpeedChange, 1, 1);
      this.tableLayoutPanelDownsampling.Controls.Add(this.labelMaxErrorValue, 3, 0);
      this.tableLayoutPanelDownsampling.Location = new System.Drawing.Point(0, 23);
      this.tableLayoutPanelDownsampling.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelDownsampling.Name = "tableLayoutPanelDownsampling";
      this.tableLayoutPanelDownsampling.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.tableLayoutPanelDownsampling.RowCount = 3;
      this.tableLayoutPanelDownsampling.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDownsampling.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDownsampling.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelDownsampling.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelDownsampling.Size = new System.Drawing.Size(512, 56);
      this.tableLayoutPanelDownsampling.TabIndex = 5;
      // 
      // comboBoxDownsamplingErrorType
      // 
      this.comboBoxDownsamplingErrorType.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxDownsamplingErrorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxDownsamplingErrorType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.comboBoxDownsamplingErrorType.Location = new System.Drawing.Point(130, 3);
      this.comboBoxDownsamplingErrorType.Name = "comboBoxDownsamplingErrorType";
      this.comboBoxDownsamplingErrorType.Size = new System.Drawing.Size(152, 23);
      this.comboBoxDownsamplingErrorType.TabIndex = 3;
      // 
      // numericUpDownMaxError
      // 
      this.numericUpDownMaxError.AutoSize = true;
      this.numericUpDownMaxError.DecimalPlaces = 1;
      this.numericUpDownMaxError.Dock = System.Windows.Forms.DockStyle.Fill;
      this.numericUpDownMaxError.DoubleMaximum = 20000000D;
      this.numericUpDownMaxError.DoubleMinimum = 0.1D;
      this.numericUpDownMaxError.DoubleValue = 1D;
      this.numericUpDownMaxError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericUpDownMaxError.IntMaximum = 20000000;
      this.numericUpDownMaxError.IntMinimum = 0;
      this.numericUpDownMaxError.IntValue = 1;
      this.numericUpDownMaxError.Location = new System.Drawing.Point(357, 3);
      this.numericUpDownMaxError.Maximum = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
      this.numericUpDownMaxError.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericUpDownMaxError.Name = "numericUpDownMaxError";
      this.numericUpDownMaxError.Size = new System.Drawing.Size(152, 21);
      this.numericUpDownMaxError.TabIndex = 4;
      this.numericUpDownMaxError.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelDownsamplingErrorType
      // 
      this.labelDownsamplingErrorType.AutoSize = true;
      this.labelDownsamplingErrorType.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelDownsamplingErrorType.Location = new System.Drawing.Point(8, 0);
      this.labelDownsamplingErrorType.Name = "labelDownsamplingErrorType";
      this.labelDownsamplingErrorType.Size = new System.Drawing.Size(116, 29);
      this.labelDownsamplingErrorType.TabIndex = 2;
      this.labelDownsamplingErrorType.Text = "downsampling err type";
      this.labelDownsamplingErrorType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // checkBoxUseMaxSpeedChangeCheck
      // 
      this.checkBoxUseMaxSpeedChangeCheck.AutoSize = true;
      this.checkBoxUseMaxSpeedChangeCheck.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxUseMaxSpeedChangeCheck.Location = new System.Drawing.Point(8, 32);
      this.checkBoxUseMaxSpeedChangeCheck.Name = "checkBoxUseMaxSpeedChangeCheck";
      this.checkBoxUseMaxSpeedChangeCheck.Size = new System.Drawing.Size(116, 21);
      this.checkBoxUseMaxSpeedChangeCheck.TabIndex = 6;
      this.checkBoxUseMaxSpeedChangeCheck.Text = "max speed change";
      this.checkBoxUseMaxSpeedChangeCheck.UseVisualStyleBackColor = true;
      this.checkBoxUseMaxSpeedChangeCheck.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // numericMaxSpeedChange
      // 
      this.numericMaxSpeedChange.AutoSize = true;
      this.numericMaxSpeedChange.DecimalPlaces = 1;
      this.numericMaxSpeedChange.Dock = System.Windows.Forms.DockStyle.Fill;
      this.numericMaxSpeedChange.DoubleMaximum = 20000000D;
      this.numericMaxSpeedChange.DoubleMinimum = 0.1D;
      this.numericMaxSpeedChange.DoubleValue = 1D;
      this.numericMaxSpeedChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericMaxSpeedChange.IntMaximum = 20000000;
      this.numericMaxSpeedChange.IntMinimum = 0;
      this.numericMaxSpeedChange.IntValue = 1;
      this.numericMaxSpeedChange.Location = new System.Drawing.Point(130, 32);
      this.numericMaxSpeedChange.Maximum = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
      this.numericMaxSpeedChange.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericMaxSpeedChange.Name = "numericMaxSpeedChange";
      this.numericMaxSpeedChange.Size = new System.Drawing.Size(152, 21);
      this.numericMaxSpeedChange.TabIndex = 7;
      this.numericMaxSpeedChange.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelMaxErrorValue
      // 
      this.labelMaxErrorValue.AutoSize = true;
      this.labelMaxErrorValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMaxErrorValue.Location = new System.Drawing.Point(293, 0);
      this.labelMaxErrorValue.Name = "labelMaxErrorValue";
      this.labelMaxErrorValue.Size = new System.Drawing.Size(58, 29);
      this.labelMaxErrorValue.TabIndex = 5;
      this.labelMaxErrorValue.Text = "max value:";
      this.labelMaxErrorValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tabPageSmoothing
      // 
      this.tabPageSmoothing.Controls.Add(this.tableLayoutPanel7);
      this.tabPageSmoothing.Location = new System.Drawing.Point(4, 22);
      this.tabPageSmoothing.Name = "tabPageSmoothing";
      this.tabPageSmoothing.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageSmoothing.Size = new System.Drawing.Size(615, 221);
      this.tabPageSmoothing.TabIndex = 1;
      this.tabPageSmoothing.Text = "smoothing";
      this.tabPageSmoothing.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel7
      // 
      this.tableLayoutPanel7.ColumnCount = 1;
      this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel7.Controls.Add(this.checkBoxSmoothingEnabled, 0, 0);
      this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanelSmoothingParams, 0, 1);
      this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
      this.tableLayoutPanel7.Name = "tableLayoutPanel7";
      this.tableLayoutPanel7.RowCount = 2;
      this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel7.Size = new System.Drawing.Size(609, 215);
      this.tableLayoutPanel7.TabIndex = 1;
      // 
      // checkBoxSmoothingEnabled
      // 
      this.checkBoxSmoothingEnabled.AutoSize = true;
      this.checkBoxSmoothingEnabled.Location = new System.Drawing.Point(3, 3);
      this.checkBoxSmoothingEnabled.Name = "checkBoxSmoothingEnabled";
      this.checkBoxSmoothingEnabled.Size = new System.Drawing.Size(115, 17);
      this.checkBoxSmoothingEnabled.TabIndex = 4;
      this.checkBoxSmoothingEnabled.Text = "smoothing enabled";
      this.checkBoxSmoothingEnabled.UseVisualStyleBackColor = true;
      this.checkBoxSmoothingEnabled.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // tableLayoutPanelSmoothingParams
      // 
      this.tableLayoutPanelSmoothingParams.ColumnCount = 2;
      this.tableLayoutPanelSmoothingParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelSmoothingParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.labelHeadingThreshold, 0, 4);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.numericHeadingChangeThreshold, 1, 4);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.labelMaxAngularVelocity, 0, 2);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.numericMaxAngularVelocity, 1, 2);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.labelMaxVerticalSpeed, 0, 3);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.numericMaxVerticalSpeed, 1, 3);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.labelRoundingPercentConstraint, 0, 1);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.labelRoundingAbsoluteConstraint, 0, 0);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.numericRoundingAbsoluteConstraint, 1, 0);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.numericRoundingPercentConstraint, 1, 1);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.labelMaxAcceleration, 0, 6);
      this.tableLayoutPanelSmoothingParams.Controls.Add(this.numericMaxAcceleration, 1, 6);
      this.tableLayoutPanelSmoothingParams.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelSmoothingParams.Location = new System.Drawing.Point(3, 26);
      this.tableLayoutPanelSmoothingParams.Name = "tableLayoutPanelSmoothingParams";
      this.tableLayoutPanelSmoothingParams.RowCount = 8;
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelSmoothingParams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelSmoothingParams.Size = new System.Drawing.Size(603, 186);
      this.tableLayoutPanelSmoothingParams.TabIndex = 6;
      // 
      // labelHeadingThreshold
      // 
      this.labelHeadingThreshold.AutoSize = true;
      this.labelHeadingThreshold.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelHeadingThreshold.Location = new System.Drawing.Point(3, 108);
      this.labelHeadingThreshold.Name = "labelHeadingThreshold";
      this.labelHeadingThreshold.Size = new System.Drawing.Size(133, 27);
      this.labelHeadingThreshold.TabIndex = 18;
      this.labelHeadingThreshold.Text = "heading change threshold:";
      this.labelHeadingThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericHeadingChangeThreshold
      // 
      this.numericHeadingChangeThreshold.DecimalPlaces = 1;
      this.numericHeadingChangeThreshold.DoubleMaximum = 360D;
      this.numericHeadingChangeThreshold.DoubleMinimum = 0.1D;
      this.numericHeadingChangeThreshold.DoubleValue = 1D;
      this.numericHeadingChangeThreshold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericHeadingChangeThreshold.IntMaximum = 360;
      this.numericHeadingChangeThreshold.IntMinimum = 0;
      this.numericHeadingChangeThreshold.IntValue = 1;
      this.numericHeadingChangeThreshold.Location = new System.Drawing.Point(142, 111);
      this.numericHeadingChangeThreshold.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
      this.numericHeadingChangeThreshold.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericHeadingChangeThreshold.Name = "numericHeadingChangeThreshold";
      this.numericHeadingChangeThreshold.Size = new System.Drawing.Size(85, 21);
      this.numericHeadingChangeThreshold.TabIndex = 2;
      this.numericHeadingChangeThreshold.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelMaxAngularVelocity
      // 
      this.labelMaxAngularVelocity.AutoSize = true;
      this.labelMaxAngularVelocity.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMaxAngularVelocity.Location = new System.Drawing.Point(3, 54);
      this.labelMaxAngularVelocity.Name = "labelMaxAngularVelocity";
      this.labelMaxAngularVelocity.Size = new System.Drawing.Size(133, 27);
      this.labelMaxAngularVelocity.TabIndex = 17;
      this.labelMaxAngularVelocity.Text = "max angular velocity:";
      this.labelMaxAngularVelocity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericMaxAngularVelocity
      // 
      this.numericMaxAngularVelocity.DecimalPlaces = 1;
      this.numericMaxAngularVelocity.DoubleMaximum = 1000D;
      this.numericMaxAngularVelocity.DoubleMinimum = 0.1D;
      this.numericMaxAngularVelocity.DoubleValue = 1D;
      this.numericMaxAngularVelocity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericMaxAngularVelocity.IntMaximum = 1000;
      this.numericMaxAngularVelocity.IntMinimum = 0;
      this.numericMaxAngularVelocity.IntValue = 1;
      this.numericMaxAngularVelocity.Location = new System.Drawing.Point(142, 57);
      this.numericMaxAngularVelocity.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numericMaxAngularVelocity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericMaxAngularVelocity.Name = "numericMaxAngularVelocity";
      this.numericMaxAngularVelocity.Size = new System.Drawing.Size(85, 21);
      this.numericMaxAngularVelocity.TabIndex = 2;
      this.numericMaxAngularVelocity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelMaxVerticalSpeed
      // 
      this.labelMaxVerticalSpeed.AutoSize = true;
      this.labelMaxVerticalSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMaxVerticalSpeed.Location = new System.Drawing.Point(3, 81);
      this.labelMaxVerticalSpeed.Name = "labelMaxVerticalSpeed";
      this.labelMaxVerticalSpeed.Size = new System.Drawing.Size(133, 27);
      this.labelMaxVerticalSpeed.TabIndex = 19;
      this.labelMaxVerticalSpeed.Text = "max vertical speed:";
      this.labelMaxVerticalSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericMaxVerticalSpeed
      // 
      this.numericMaxVerticalSpeed.DecimalPlaces = 1;
      this.numericMaxVerticalSpeed.DoubleMaximum = 2000000D;
      this.numericMaxVerticalSpeed.DoubleMinimum = 0.1D;
      this.numericMaxVerticalSpeed.DoubleValue = 1000D;
      this.numericMaxVerticalSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericMaxVerticalSpeed.IntMaximum = 2000000;
      this.numericMaxVerticalSpeed.IntMinimum = 0;
      this.numericMaxVerticalSpeed.IntValue = 1000;
      this.numericMaxVerticalSpeed.Location = new System.Drawing.Point(142, 84);
      this.numericMaxVerticalSpeed.Maximum = new decimal(new int[] {
            2000000,
            0,
            0,
            0});
      this.numericMaxVerticalSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericMaxVerticalSpeed.Name = "numericMaxVerticalSpeed";
      this.numericMaxVerticalSpeed.Size = new System.Drawing.Size(85, 21);
      this.numericMaxVerticalSpeed.TabIndex = 20;
      this.numericMaxVerticalSpeed.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      // 
      // labelRoundingPercentConstraint
      // 
      this.labelRoundingPercentConstraint.AutoSize = true;
      this.labelRoundingPercentConstraint.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelRoundingPercentConstraint.Location = new System.Drawing.Point(3, 27);
      this.labelRoundingPercentConstraint.Name = "labelRoundingPercentConstraint";
      this.labelRoundingPercentConstraint.Size = new System.Drawing.Size(133, 27);
      this.labelRoundingPercentConstraint.TabIndex = 5;
      this.labelRoundingPercentConstraint.Text = "max value:";
      this.labelRoundingPercentConstraint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelRoundingAbsoluteConstraint
      // 
      this.labelRoundingAbsoluteConstraint.AutoSize = true;
      this.labelRoundingAbsoluteConstraint.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelRoundingAbsoluteConstraint.Location = new System.Drawing.Point(3, 0);
      this.labelRoundingAbsoluteConstraint.Name = "labelRoundingAbsoluteConstraint";
      this.labelRoundingAbsoluteConstraint.Size = new System.Drawing.Size(133, 27);
      this.labelRoundingAbsoluteConstraint.TabIndex = 6;
      this.labelRoundingAbsoluteConstraint.Text = "max value:";
      this.labelRoundingAbsoluteConstraint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericRoundingAbsoluteConstraint
      // 
      this.numericRoundingAbsoluteConstraint.DecimalPlaces = 1;
      this.numericRoundingAbsoluteConstraint.DoubleMaximum = 20000000D;
      this.numericRoundingAbsoluteConstraint.DoubleMinimum = 0.1D;
      this.numericRoundingAbsoluteConstraint.DoubleValue = 1D;
      this.numericRoundingAbsoluteConstraint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericRoundingAbsoluteConstraint.IntMaximum = 20000000;
      this.numericRoundingAbsoluteConstraint.IntMinimum = 0;
      this.numericRoundingAbsoluteConstraint.IntValue = 1;
      this.numericRoundingAbsoluteConstraint.Location = new System.Drawing.Point(142, 3);
      this.numericRoundingAbsoluteConstraint.Maximum = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
      this.numericRoundingAbsoluteConstraint.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericRoundingAbsoluteConstraint.Name = "numericRoundingAbsoluteConstraint";
      this.numericRoundingAbsoluteConstraint.Size = new System.Drawing.Size(85, 21);
      this.numericRoundingAbsoluteConstraint.TabIndex = 1;
      this.numericRoundingAbsoluteConstraint.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // numericRoundingPercentConstraint
      // 
      this.numericRoundingPercentConstraint.DecimalPlaces = 1;
      this.numericRoundingPercentConstraint.DoubleMaximum = 100D;
      this.numericRoundingPercentConstraint.DoubleMinimum = 0.1D;
      this.numericRoundingPercentConstraint.DoubleValue = 1D;
      this.numericRoundingPercentConstraint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericRoundingPercentConstraint.IntMaximum = 100;
      this.numericRoundingPercentConstraint.IntMinimum = 0;
      this.numericRoundingPercentConstraint.IntValue = 1;
      this.numericRoundingPercentConstraint.Location = new System.Drawing.Point(142, 30);
      this.numericRoundingPercentConstraint.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericRoundingPercentConstraint.Name = "numericRoundingPercentConstraint";
      this.numericRoundingPercentConstraint.Size = new System.Drawing.Size(85, 21);
      this.numericRoundingPercentConstraint.TabIndex = 4;
      this.numericRoundingPercentConstraint.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelMaxAcceleration
      // 
      this.labelMaxAcceleration.AutoSize = true;
      this.labelMaxAcceleration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelMaxAcceleration.Location = new System.Drawing.Point(3, 135);
      this.labelMaxAcceleration.Name = "labelMaxAcceleration";
      this.labelMaxAcceleration.Size = new System.Drawing.Size(133, 27);
      this.labelMaxAcceleration.TabIndex = 22;
      this.labelMaxAcceleration.Text = "max acceleration:";
      this.labelMaxAcceleration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericMaxAcceleration
      // 
      this.numericMaxAcceleration.DecimalPlaces = 1;
      this.numericMaxAcceleration.DoubleMaximum = 2000000D;
      this.numericMaxAcceleration.DoubleMinimum = 0.1D;
      this.numericMaxAcceleration.DoubleValue = 1000D;
      this.numericMaxAcceleration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericMaxAcceleration.IntMaximum = 2000000;
      this.numericMaxAcceleration.IntMinimum = 0;
      this.numericMaxAcceleration.IntValue = 1000;
      this.numericMaxAcceleration.Location = new System.Drawing.Point(142, 138);
      this.numericMaxAcceleration.Maximum = new decimal(new int[] {
            2000000,
            0,
            0,
            0});
      this.numericMaxAcceleration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericMaxAcceleration.Name = "numericMaxAcceleration";
      this.numericMaxAcceleration.Size = new System.Drawing.Size(85, 21);
      this.numericMaxAcceleration.TabIndex = 23;
      this.numericMaxAcceleration.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      // 
      // tabPageInterpolation
      // 
      this.tabPageInterpolation.Controls.Add(this.tableLayoutPanel2);
      this.tabPageInterpolation.Location = new System.Drawing.Point(4, 22);
      this.tabPageInterpolation.Name = "tabPageInterpolation";
      this.tabPageInterpolation.Size = new System.Drawing.Size(615, 221);
      this.tabPageInterpolation.TabIndex = 4;
      this.tabPageInterpolation.Text = "interpolation";
      this.tabPageInterpolation.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelInterpolation, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.checkBoxInterpolationEnabled, 0, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 3;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(615, 221);
      this.tableLayoutPanel2.TabIndex = 0;
      // 
      // tableLayoutPanelInterpolation
      // 
      this.tableLayoutPanelInterpolation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelInterpolation.ColumnCount = 2;
      this.tableLayoutPanelInterpolation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelInterpolation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelInterpolation.Controls.Add(this.numericInterpol, 1, 0);
      this.tableLayoutPanelInterpolation.Controls.Add(this.labelInterpolationStep, 0, 0);
      this.tableLayoutPanelInterpolation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelInterpolation.Location = new System.Drawing.Point(0, 23);
      this.tableLayoutPanelInterpolation.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelInterpolation.Name = "tableLayoutPanelInterpolation";
      this.tableLayoutPanelInterpolation.RowCount = 1;
      this.tableLayoutPanelInterpolation.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelInterpolation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
      this.tableLayoutPanelInterpolation.Size = new System.Drawing.Size(615, 27);
      this.tableLayoutPanelInterpolation.TabIndex = 1;
      // 
      // numericInterpol
      // 
      this.numericInterpol.DecimalPlaces = 1;
      this.numericInterpol.DoubleMaximum = 100D;
      this.numericInterpol.DoubleMinimum = 0.1D;
      this.numericInterpol.DoubleValue = 1D;
      this.numericInterpol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericInterpol.IntMaximum = 100;
      this.numericInterpol.IntMinimum = 0;
      this.numericInterpol.IntValue = 1;
      this.numericInterpol.Location = new System.Drawing.Point(113, 3);
      this.numericInterpol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericInterpol.Name = "numericInterpol";
      this.numericInterpol.Size = new System.Drawing.Size(78, 21);
      this.numericInterpol.TabIndex = 1;
      this.numericInterpol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelInterpolationStep
      // 
      this.labelInterpolationStep.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.labelInterpolationStep.AutoSize = true;
      this.labelInterpolationStep.Location = new System.Drawing.Point(3, 7);
      this.labelInterpolationStep.Name = "labelInterpolationStep";
      this.labelInterpolationStep.Size = new System.Drawing.Size(104, 13);
      this.labelInterpolationStep.TabIndex = 2;
      this.labelInterpolationStep.Text = "interpolation step (s):";
      // 
      // checkBoxInterpolationEnabled
      // 
      this.checkBoxInterpolationEnabled.AutoSize = true;
      this.checkBoxInterpolationEnabled.Location = new System.Drawing.Point(3, 3);
      this.checkBoxInterpolationEnabled.Name = "checkBoxInterpolationEnabled";
      this.checkBoxInterpolationEnabled.Size = new System.Drawing.Size(124, 17);
      this.checkBoxInterpolationEnabled.TabIndex = 5;
      this.checkBoxInterpolationEnabled.Text = "interpolation enabled";
      this.checkBoxInterpolationEnabled.UseVisualStyleBackColor = true;
      this.checkBoxInterpolationEnabled.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // tabPageOtherSettings
      // 
      this.tabPageOtherSettings.Controls.Add(this.tableLayoutPanel3);
      this.tabPageOtherSettings.Location = new System.Drawing.Point(4, 22);
      this.tabPageOtherSettings.Name = "tabPageOtherSettings";
      this.tabPageOtherSettings.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageOtherSettings.Size = new System.Drawing.Size(615, 221);
      this.tabPageOtherSettings.TabIndex = 2;
      this.tabPageOtherSettings.Text = "other";
      this.tabPageOtherSettings.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.ColumnCount = 2;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Controls.Add(this.numericSpeed, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.checkBoxSpeed, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.checkBoxAlt, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.numericAltitude, 1, 0);
      this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 3;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(609, 215);
      this.tableLayoutPanel3.TabIndex = 2;
      // 
      // numericSpeed
      // 
      this.numericSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.numericSpeed.DecimalPlaces = 1;
      this.numericSpeed.DoubleMaximum = 100D;
      this.numericSpeed.DoubleMinimum = 0.1D;
      this.numericSpeed.DoubleValue = 0.1D;
      this.numericSpeed.Enabled = false;
      this.numericSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericSpeed.IntMaximum = 100;
      this.numericSpeed.IntMinimum = 0;
      this.numericSpeed.IntValue = 0;
      this.numericSpeed.Location = new System.Drawing.Point(216, 30);
      this.numericSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.numericSpeed.Name = "numericSpeed";
      this.numericSpeed.Size = new System.Drawing.Size(390, 21);
      this.numericSpeed.TabIndex = 5;
      this.numericSpeed.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      // 
      // checkBoxSpeed
      // 
      this.checkBoxSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxSpeed.AutoSize = true;
      this.checkBoxSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.checkBoxSpeed.Location = new System.Drawing.Point(3, 32);
      this.checkBoxSpeed.Name = "checkBoxSpeed";
      this.checkBoxSpeed.Size = new System.Drawing.Size(207, 17);
      this.checkBoxSpeed.TabIndex = 4;
      this.checkBoxSpeed.Text = "use the same speed for all points (m/s)";
      this.checkBoxSpeed.UseVisualStyleBackColor = true;
      this.checkBoxSpeed.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // checkBoxAlt
      // 
      this.checkBoxAlt.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxAlt.AutoSize = true;
      this.checkBoxAlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.checkBoxAlt.Location = new System.Drawing.Point(3, 5);
      this.checkBoxAlt.Name = "checkBoxAlt";
      this.checkBoxAlt.Size = new System.Drawing.Size(202, 17);
      this.checkBoxAlt.TabIndex = 2;
      this.checkBoxAlt.Text = "use the same altitude for all points (m)";
      this.checkBoxAlt.UseVisualStyleBackColor = true;
      this.checkBoxAlt.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // numericAltitude
      // 
      this.numericAltitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.numericAltitude.DoubleMaximum = 20200000D;
      this.numericAltitude.DoubleMinimum = -1000D;
      this.numericAltitude.DoubleValue = 0D;
      this.numericAltitude.Enabled = false;
      this.numericAltitude.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.numericAltitude.IntMaximum = 20200000;
      this.numericAltitude.IntMinimum = -1000;
      this.numericAltitude.IntValue = 0;
      this.numericAltitude.Location = new System.Drawing.Point(216, 3);
      this.numericAltitude.Maximum = new decimal(new int[] {
            20200000,
            0,
            0,
            0});
      this.numericAltitude.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
      this.numericAltitude.Name = "numericAltitude";
      this.numericAltitude.Size = new System.Drawing.Size(390, 21);
      this.numericAltitude.TabIndex = 3;
      // 
      // tabPageNmea
      // 
      this.tabPageNmea.Controls.Add(this.tableLayoutPanel4);
      this.tabPageNmea.Controls.Add(this.flowLayoutPanel2);
      this.tabPageNmea.Location = new System.Drawing.Point(4, 22);
      this.tabPageNmea.Name = "tabPageNmea";
      this.tabPageNmea.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageNmea.Size = new System.Drawing.Size(615, 221);
      this.tabPageNmea.TabIndex = 3;
      this.tabPageNmea.Text = "nmea";
      this.tabPageNmea.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel4
      // 
      this.tableLayoutPanel4.ColumnCount = 1;
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel4.Controls.Add(this.labelStationayPeriodExplanation, 0, 1);
      this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanelNmea, 0, 0);
      this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.tableLayoutPanel4.RowCount = 2;
      this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel4.Size = new System.Drawing.Size(609, 215);
      this.tableLayoutPanel4.TabIndex = 10;
      // 
      // labelStationayPeriodExplanation
      // 
      this.labelStationayPeriodExplanation.AutoSize = true;
      this.labelStationayPeriodExplanation.Location = new System.Drawing.Point(3, 33);
      this.labelStationayPeriodExplanation.Name = "labelStationayPeriodExplanation";
      this.labelStationayPeriodExplanation.Size = new System.Drawing.Size(226, 13);
      this.labelStationayPeriodExplanation.TabIndex = 3;
      this.labelStationayPeriodExplanation.Text = "Explanation why \"stationary period\" is disabled";
      // 
      // flowLayoutPanelNmea
      // 
      this.flowLayoutPanelNmea.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.flowLayoutPanelNmea.AutoSize = true;
      this.flowLayoutPanelNmea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanelNmea.Controls.Add(this.checkBoxStationaryPeriod);
      this.flowLayoutPanelNmea.Controls.Add(this.numericStationaryPeriod);
      this.flowLayoutPanelNmea.Location = new System.Drawing.Point(3, 3);
      this.flowLayoutPanelNmea.Name = "flowLayoutPanelNmea";
      this.flowLayoutPanelNmea.Size = new System.Drawing.Size(195, 27);
      this.flowLayoutPanelNmea.TabIndex = 2;
      // 
      // checkBoxStationaryPeriod
      // 
      this.checkBoxStationaryPeriod.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.checkBoxStationaryPeriod.AutoSize = true;
      this.checkBoxStationaryPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
      this.checkBoxStationaryPeriod.Location = new System.Drawing.Point(3, 5);
      this.checkBoxStationaryPeriod.Name = "checkBoxStationaryPeriod";
      this.checkBoxStationaryPeriod.Size = new System.Drawing.Size(119, 17);
      this.checkBoxStationaryPeriod.TabIndex = 0;
      this.checkBoxStationaryPeriod.Text = "Stationary period (s)";
      this.checkBoxStationaryPeriod.UseVisualStyleBackColor = true;
      this.checkBoxStationaryPeriod.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // numericStationaryPeriod
      // 
      this.numericStationaryPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.numericStationaryPeriod.DoubleMaximum = 100D;
      this.numericStationaryPeriod.DoubleMinimum = 0D;
      this.numericStationaryPeriod.DoubleValue = 0D;
      this.numericStationaryPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F);
      this.numericStationaryPeriod.IntMaximum = 100;
      this.numericStationaryPeriod.IntMinimum = 0;
      this.numericStationaryPeriod.IntValue = 0;
      this.numericStationaryPeriod.Location = new System.Drawing.Point(128, 3);
      this.numericStationaryPeriod.Name = "numericStationaryPeriod";
      this.numericStationaryPeriod.Size = new System.Drawing.Size(64, 21);
      this.numericStationaryPeriod.TabIndex = 1;
      // 
      // flowLayoutPanel2
      // 
      this.flowLayoutPanel2.AutoSize = true;
      this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanel2.Location = new System.Drawing.Point(130, 148);
      this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
      this.flowLayoutPanel2.Name = "flowLayoutPanel2";
      this.flowLayoutPanel2.Size = new System.Drawing.Size(0, 0);
      this.flowLayoutPanel2.TabIndex = 9;
      // 
      // progressBar
      // 
      this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar.Location = new System.Drawing.Point(3, 489);
      this.progressBar.MinimumSize = new System.Drawing.Size(0, 18);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new System.Drawing.Size(623, 18);
      this.progressBar.TabIndex = 3;
      this.progressBar.Visible = false;
      // 
      // tableLayoutPanel10
      // 
      this.tableLayoutPanel10.AutoSize = true;
      this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel10.ColumnCount = 4;
      this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel10.Controls.Add(this.buttonStop, 3, 0);
      this.tableLayoutPanel10.Controls.Add(this.buttonHelp, 0, 0);
      this.tableLayoutPanel10.Controls.Add(this.buttonStart, 2, 0);
      this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 449);
      this.tableLayoutPanel10.Name = "tableLayoutPanel10";
      this.tableLayoutPanel10.RowCount = 1;
      this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel10.Size = new System.Drawing.Size(623, 34);
      this.tableLayoutPanel10.TabIndex = 7;
      // 
      // buttonHelp
      // 
      this.buttonHelp.AutoSize = true;
      this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
      this.buttonHelp.Location = new System.Drawing.Point(3, 3);
      this.buttonHelp.MinimumSize = new System.Drawing.Size(0, 28);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(63, 28);
      this.buttonHelp.TabIndex = 0;
      this.buttonHelp.Text = "Help";
      this.buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.OnBtnHelp);
      // 
      // GmUcConverter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(305, 385);
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(629, 647);
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GmUcConverter";
      this.ShowInTaskbar = true;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "File export tool";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClose);
      this.Load += new System.EventHandler(this.OnLoad);
      this.tableLayoutPanelFiles.ResumeLayout(false);
      this.tableLayoutPanelFiles.PerformLayout();
      this.groupBoxInputTrajectory.ResumeLayout(false);
      this.groupBoxInputTrajectory.PerformLayout();
      this.tableLayoutPanel8.ResumeLayout(false);
      this.tableLayoutPanel8.PerformLayout();
      this.groupBoxOutputTrajectory.ResumeLayout(false);
      this.groupBoxOutputTrajectory.PerformLayout();
      this.tableLayoutPanel9.ResumeLayout(false);
      this.tableLayoutPanel9.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabPageDownsampling.ResumeLayout(false);
      this.tableLayoutPanel6.ResumeLayout(false);
      this.tableLayoutPanel6.PerformLayout();
      this.tableLayoutPanelDownsampling.ResumeLayout(false);
      this.tableLayoutPanelDownsampling.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxError)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxSpeedChange)).EndInit();
      this.tabPageSmoothing.ResumeLayout(false);
      this.tableLayoutPanel7.ResumeLayout(false);
      this.tableLayoutPanel7.PerformLayout();
      this.tableLayoutPanelSmoothingParams.ResumeLayout(false);
      this.tableLayoutPanelSmoothingParams.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericHeadingChangeThreshold)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxAngularVelocity)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxVerticalSpeed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericRoundingAbsoluteConstraint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericRoundingPercentConstraint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericMaxAcceleration)).EndInit();
      this.tabPageInterpolation.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.tableLayoutPanelInterpolation.ResumeLayout(false);
      this.tableLayoutPanelInterpolation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericInterpol)).EndInit();
      this.tabPageOtherSettings.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericSpeed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericAltitude)).EndInit();
      this.tabPageNmea.ResumeLayout(false);
      this.tabPageNmea.PerformLayout();
      this.tableLayoutPanel4.ResumeLayout(false);
      this.tableLayoutPanel4.PerformLayout();
      this.flowLayoutPanelNmea.ResumeLayout(false);
      this.flowLayoutPanelNmea.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericStationaryPeriod)).EndInit();
      this.tableLayoutPanel10.ResumeLayout(false);
      this.tableLayoutPanel10.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button buttonSrcPath;
    private System.Windows.Forms.TextBox textBoxSrcPath;
    private System.Windows.Forms.Button buttonStart;
    private System.Windows.Forms.Button buttonDestPath;
    private System.Windows.Forms.TextBox textBoxDstPath;
    private System.Windows.Forms.Button buttonStop;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelFiles;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPageDownsampling;
    private System.Windows.Forms.TabPage tabPageSmoothing;
    private System.Windows.Forms.TabPage tabPageOtherSettings;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private TalriTiaAppControls.Controls.NumericCtrl numericSpeed;
    private System.Windows.Forms.CheckBox checkBoxSpeed;
    private System.Windows.Forms.CheckBox checkBoxAlt;
    private TalriTiaAppControls.Controls.NumericCtrl numericAltitude;
    private System.Windows.Forms.TabPage tabPageNmea;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.CheckBox checkBoxStationaryPeriod;
    private TalriTiaAppControls.Controls.NumericCtrl numericStationaryPeriod;
    private System.Windows.Forms.CheckBox checkBoxDownsamplingEnabled;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
    private System.Windows.Forms.CheckBox checkBoxSmoothingEnabled;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSmoothingParams;
    private TalriTiaAppControls.Controls.NumericCtrl numericHeadingChangeThreshold;
    private TalriTiaAppControls.Controls.NumericCtrl numericMaxAngularVelocity;
    private System.Windows.Forms.Label labelRoundingAbsoluteConstraint;
    private TalriTiaAppControls.Controls.NumericCtrl numericRoundingAbsoluteConstraint;
    private System.Windows.Forms.Label labelHeadingThreshold;
    private System.Windows.Forms.Label labelMaxAngularVelocity;
    private System.Windows.Forms.Label labelMaxVerticalSpeed;
    private TalriTiaAppControls.Controls.NumericCtrl numericMaxVerticalSpeed;
    private System.Windows.Forms.Label labelRoundingPercentConstraint;
    private TalriTiaAppControls.Controls.NumericCtrl numericRoundingPercentConstraint;
    private System.Windows.Forms.TabPage tabPageInterpolation;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDownsampling;
    private System.Windows.Forms.Label labelMaxErrorValue;
    private System.Windows.Forms.ComboBox comboBoxDownsamplingErrorType;
    private TalriTiaAppControls.Controls.NumericCtrl numericUpDownMaxError;
    private System.Windows.Forms.Label labelDownsamplingErrorType;
    private System.Windows.Forms.CheckBox checkBoxUseMaxSpeedChangeCheck;
    private TalriTiaAppControls.Controls.NumericCtrl numericMaxSpeedChange;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInterpolation;
    private TalriTiaAppControls.Controls.NumericCtrl numericInterpol;
    private System.Windows.Forms.Label labelInterpolationStep;
    private System.Windows.Forms.CheckBox checkBoxInterpolationEnabled;
    private System.Windows.Forms.Label labelPresets;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNmea;
    private System.Windows.Forms.GroupBox groupBoxInputTrajectory;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
    private System.Windows.Forms.GroupBox groupBoxOutputTrajectory;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.ComboBox comboPresets;
    private System.Windows.Forms.Button buttonApplyPresets;
    private System.Windows.Forms.Label labelStationayPeriodExplanation;
    private System.Windows.Forms.ComboBox comboBoxAction;
    private System.Windows.Forms.Label labelMaxAcceleration;
    private TalriTiaAppControls.Controls.NumericCtrl numericMaxAcceleration;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
  }
}
