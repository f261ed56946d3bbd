namespace GsgUi.Remote.RsgPlayer
{
    partial class FormRsgPlayer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRsgPlayer));
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.btnPlayerState = new System.Windows.Forms.Button();
			this.groupBoxOutput = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonSelectDevice = new System.Windows.Forms.Button();
			this.textBoxDevice = new System.Windows.Forms.TextBox();
			this.groupBoxSource = new System.Windows.Forms.GroupBox();
			this.tableSourcePanel = new System.Windows.Forms.TableLayoutPanel();
			this.radioButtonEditorSource = new System.Windows.Forms.RadioButton();
			this.radioButtonFileSource = new System.Windows.Forms.RadioButton();
			this.textBoxInputFile = new System.Windows.Forms.TextBox();
			this.comboBoxEditors = new System.Windows.Forms.ComboBox();
			this.buttonSelectSourceFile = new System.Windows.Forms.Button();
			this.buttonRefreshEditors = new System.Windows.Forms.Button();
			this.buttonOpenEditor = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.groupBoxOutput.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBoxSource.SuspendLayout();
			this.tableSourcePanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(3, 155);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(400, 17);
			this.progressBar.TabIndex = 3;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 1, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 178);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(400, 67);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Controls.Add(this.btnPlayerState, 0, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(261, 3);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.Size = new System.Drawing.Size(136, 61);
			this.tableLayoutPanel4.TabIndex = 4;
			// 
			// btnPlayerState
			// 
			this.btnPlayerState.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btnPlayerState.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnPlayerState.Image = GsgUi.Properties.Resources.icoStart.ToBitmap();
			this.btnPlayerState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPlayerState.Location = new System.Drawing.Point(3, 3);
			this.btnPlayerState.Name = "btnPlayerState";
			this.btnPlayerState.Size = new System.Drawing.Size(130, 28);
			this.btnPlayerState.TabIndex = 0;
			this.btnPlayerState.UseVisualStyleBackColor = true;
			this.btnPlayerState.Click += new System.EventHandler(this.btnPlayerState_Click);
			// 
			// groupBoxOutput
			// 
			this.groupBoxOutput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxOutput.Controls.Add(this.tableLayoutPanel3);
			this.groupBoxOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxOutput.Location = new System.Drawing.Point(3, 96);
			this.groupBoxOutput.Name = "groupBoxOutput";
			this.groupBoxOutput.Size = new System.Drawing.Size(400, 53);
			this.groupBoxOutput.TabIndex = 0;
			this.groupBoxOutput.TabStop = false;
			this.groupBoxOutput.Text = "Output";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.ColumnCount = 3;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.buttonSelectDevice, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.textBoxDevice, 1, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(394, 34);
			this.tableLayoutPanel3.TabIndex = 2;
			// 
			// buttonSelectDevice
			// 
			this.buttonSelectDevice.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonSelectDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonSelectDevice.AutoSize = true;
			this.buttonSelectDevice.Image = GsgUi.Properties.Resources.icoConnections.ToBitmap();
			this.buttonSelectDevice.Location = new System.Drawing.Point(363, 3);
			this.buttonSelectDevice.Name = "buttonSelectDevice";
			this.buttonSelectDevice.Padding = new System.Windows.Forms.Padding(3);
			this.buttonSelectDevice.Size = new System.Drawing.Size(28, 28);
			this.buttonSelectDevice.TabIndex = 3;
			this.buttonSelectDevice.TabStop = false;
			this.buttonSelectDevice.UseVisualStyleBackColor = true;
			this.buttonSelectDevice.Click += new System.EventHandler(this.buttonSelectDevice_Click);
			// 
			// textBoxDevice
			// 
			this.textBoxDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDevice.Location = new System.Drawing.Point(3, 7);
			this.textBoxDevice.Name = "textBoxDevice";
			this.textBoxDevice.ReadOnly = true;
			this.textBoxDevice.Size = new System.Drawing.Size(354, 20);
			this.textBoxDevice.TabIndex = 2;
			this.textBoxDevice.TabStop = false;
			this.textBoxDevice.WordWrap = false;
			// 
			// groupBoxSource
			// 
			this.groupBoxSource.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupBoxSource.Controls.Add(this.tableSourcePanel);
			this.groupBoxSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxSource.Location = new System.Drawing.Point(3, 3);
			this.groupBoxSource.Name = "groupBoxSource";
			this.groupBoxSource.Size = new System.Drawing.Size(400, 87);
			this.groupBoxSource.TabIndex = 1;
			this.groupBoxSource.TabStop = false;
			this.groupBoxSource.Text = "Source";
			// 
			// tableSourcePanel
			// 
			this.tableSourcePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableSourcePanel.AutoSize = true;
			this.tableSourcePanel.ColumnCount = 4;
			this.tableSourcePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableSourcePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableSourcePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableSourcePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableSourcePanel.Controls.Add(this.radioButtonEditorSource, 0, 1);
			this.tableSourcePanel.Controls.Add(this.radioButtonFileSource, 0, 0);
			this.tableSourcePanel.Controls.Add(this.textBoxInputFile, 1, 0);
			this.tableSourcePanel.Controls.Add(this.comboBoxEditors, 1, 1);
			this.tableSourcePanel.Controls.Add(this.buttonSelectSourceFile, 3, 0);
			this.tableSourcePanel.Controls.Add(this.buttonRefreshEditors, 2, 1);
			this.tableSourcePanel.Controls.Add(this.buttonOpenEditor, 3, 1);
			this.tableSourcePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableSourcePanel.Location = new System.Drawing.Point(3, 16);
			this.tableSourcePanel.Name = "tableSourcePanel";
			this.tableSourcePanel.RowCount = 2;
			this.tableSourcePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableSourcePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableSourcePanel.Size = new System.Drawing.Size(394, 68);
			this.tableSourcePanel.TabIndex = 5;
			// 
			// radioButtonEditorSource
			// 
			this.radioButtonEditorSource.AutoSize = true;
			this.radioButtonEditorSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioButtonEditorSource.Location = new System.Drawing.Point(3, 37);
			this.radioButtonEditorSource.Name = "radioButtonEditorSource";
			this.radioButtonEditorSource.Size = new System.Drawing.Size(55, 28);
			this.radioButtonEditorSource.TabIndex = 8;
			this.radioButtonEditorSource.Text = "Editor:";
			this.radioButtonEditorSource.UseVisualStyleBackColor = true;
			this.radioButtonEditorSource.CheckedChanged += new System.EventHandler(this.OnSourceTypeChanged);
			// 
			// radioButtonFileSource
			// 
			this.radioButtonFileSource.AutoSize = true;
			this.radioButtonFileSource.Checked = true;
			this.radioButtonFileSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioButtonFileSource.Location = new System.Drawing.Point(3, 3);
			this.radioButtonFileSource.Name = "radioButtonFileSource";
			this.radioButtonFileSource.Size = new System.Drawing.Size(55, 28);
			this.radioButtonFileSource.TabIndex = 7;
			this.radioButtonFileSource.TabStop = true;
			this.radioButtonFileSource.Text = "File:";
			this.radioButtonFileSource.UseVisualStyleBackColor = true;
			this.radioButtonFileSource.CheckedChanged += new System.EventHandler(this.OnSourceTypeChanged);
			// 
			// textBoxInputFile
			// 
			this.textBoxInputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tableSourcePanel.SetColumnSpan(this.textBoxInputFile, 2);
			this.textBoxInputFile.Location = new System.Drawing.Point(64, 7);
			this.textBoxInputFile.Name = "textBoxInputFile";
			this.textBoxInputFile.ReadOnly = true;
			this.textBoxInputFile.Size = new System.Drawing.Size(293, 20);
			this.textBoxInputFile.TabIndex = 5;
			this.textBoxInputFile.TabStop = false;
			// 
			// comboBoxEditors
			// 
			this.comboBoxEditors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEditors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEditors.Location = new System.Drawing.Point(64, 40);
			this.comboBoxEditors.Name = "comboBoxEditors";
			this.comboBoxEditors.Size = new System.Drawing.Size(259, 21);
			this.comboBoxEditors.TabIndex = 10;
			this.comboBoxEditors.SelectionChangeCommitted += new System.EventHandler(this.comboBoxEditors_SelectionChangeCommitted);
			// 
			// buttonSelectSourceFile
			// 
			this.buttonSelectSourceFile.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonSelectSourceFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonSelectSourceFile.AutoSize = true;
			this.buttonSelectSourceFile.Image = GsgUi.Properties.Resources.icoFileOpen.ToBitmap();
			this.buttonSelectSourceFile.Location = new System.Drawing.Point(363, 3);
			this.buttonSelectSourceFile.Name = "buttonSelectSourceFile";
			this.buttonSelectSourceFile.Padding = new System.Windows.Forms.Padding(3);
			this.buttonSelectSourceFile.Size = new System.Drawing.Size(28, 28);
			this.buttonSelectSourceFile.TabIndex = 3;
			this.buttonSelectSourceFile.TabStop = false;
			this.buttonSelectSourceFile.UseVisualStyleBackColor = true;
			this.buttonSelectSourceFile.Click += new System.EventHandler(this.buttonSelectSourceFile_Click);
			// 
			// buttonRefreshEditors
			// 
			this.buttonRefreshEditors.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonRefreshEditors.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonRefreshEditors.AutoSize = true;
			this.buttonRefreshEditors.Image = GsgUi.Properties.Resources.icoRefresh.ToBitmap();
			this.buttonRefreshEditors.Location = new System.Drawing.Point(329, 37);
			this.buttonRefreshEditors.Name = "buttonRefreshEditors";
			this.buttonRefreshEditors.Padding = new System.Windows.Forms.Padding(3);
			this.buttonRefreshEditors.Size = new System.Drawing.Size(28, 28);
			this.buttonRefreshEditors.TabIndex = 11;
			this.buttonRefreshEditors.TabStop = false;
			this.buttonRefreshEditors.UseVisualStyleBackColor = true;
			this.buttonRefreshEditors.Click += new System.EventHandler(this.buttonRefreshEditors_Click);
			// 
			// buttonOpenEditor
			// 
			this.buttonOpenEditor.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonOpenEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonOpenEditor.AutoSize = true;
			this.buttonOpenEditor.Image = GsgUi.Properties.Resources.icoFileOpen.ToBitmap();
			this.buttonOpenEditor.Location = new System.Drawing.Point(363, 37);
			this.buttonOpenEditor.Name = "buttonOpenEditor";
			this.buttonOpenEditor.Padding = new System.Windows.Forms.Padding(3);
			this.buttonOpenEditor.Size = new System.Drawing.Size(28, 28);
			this.buttonOpenEditor.TabIndex = 9;
			this.buttonOpenEditor.TabStop = false;
			this.buttonOpenEditor.UseVisualStyleBackColor = true;
			this.buttonOpenEditor.Click += new System.EventHandler(this.buttonOpenEditor_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.groupBoxSource, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupBoxOutput, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(406, 248);
			this.tableLayoutPanel1.TabIndex = 1;
			// 
			// FormRsgPlayer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(406, 248);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormRsgPlayer";
			this.Text = "FormRsgPlayer";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
			this.Shown += new System.EventHandler(this.FormRsgPlayer_Shown);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.groupBoxOutput.ResumeLayout(false);
			this.groupBoxOutput.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.groupBoxSource.ResumeLayout(false);
			this.groupBoxSource.PerformLayout();
			this.tableSourcePanel.ResumeLayout(false);
			this.tableSourcePanel.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button btnPlayerState;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button buttonSelectDevice;
        private System.Windows.Forms.TextBox textBoxDevice;
        private System.Windows.Forms.GroupBox groupBoxSource;
        private System.Windows.Forms.TableLayoutPanel tableSourcePanel;
        private System.Windows.Forms.RadioButton radioButtonEditorSource;
        private System.Windows.Forms.RadioButton radioButtonFileSource;
        private System.Windows.Forms.TextBox textBoxInputFile;
        private System.Windows.Forms.ComboBox comboBoxEditors;
        private System.Windows.Forms.Button buttonSelectSourceFile;
        private System.Windows.Forms.Button buttonRefreshEditors;
        private System.Windows.Forms.Button buttonOpenEditor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    }
}
