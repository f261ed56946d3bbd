namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    partial class FormDuplicatePoint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSpeedOnSecondPoint = new System.Windows.Forms.Label();
            this.numericPauseDuration = new TalriTiaAppControls.Controls.TimeSpanCtrl();
            this.numericSpeed = new TalriTiaAppControls.Controls.NumericCtrl();
            this.labelPauseDuration = new System.Windows.Forms.Label();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeed)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelSpeedOnSecondPoint, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.numericPauseDuration, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.numericSpeed, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelPauseDuration, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(365, 52);
            this.tableLayoutPanel3.TabIndex = 14;
            // 
            // labelSpeedOnSecondPoint
            // 
            this.labelSpeedOnSecondPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSpeedOnSecondPoint.AutoSize = true;
            this.labelSpeedOnSecondPoint.Location = new System.Drawing.Point(3, 32);
            this.labelSpeedOnSecondPoint.Name = "labelSpeedOnSecondPoint";
            this.labelSpeedOnSecondPoint.Size = new System.Drawing.Size(36, 13);
            this.labelSpeedOnSecondPoint.TabIndex = 16;
            this.labelSpeedOnSecondPoint.Text = "speed";
            // 
            // numericPauseDuration
            // 
            this.numericPauseDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericPauseDuration.Interval = System.TimeSpan.Parse("00:00:00");
            this.numericPauseDuration.Location = new System.Drawing.Point(54, 3);
            this.numericPauseDuration.Name = "numericPauseDuration";
            this.numericPauseDuration.Seconds = 0D;
            this.numericPauseDuration.Size = new System.Drawing.Size(308, 20);
            this.numericPauseDuration.Step = 1D;
            this.numericPauseDuration.TabIndex = 13;
            this.numericPauseDuration.Text = "0:00:00";
            // 
            // numericSpeed
            // 
            this.numericSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numericSpeed.DecimalPlaces = 1;
            this.numericSpeed.DoubleValue = 0D;
            this.numericSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericSpeed.IntValue = 0;
            this.numericSpeed.Location = new System.Drawing.Point(54, 29);
            this.numericSpeed.Name = "numericSpeed";
            this.numericSpeed.Size = new System.Drawing.Size(308, 20);
            this.numericSpeed.TabIndex = 15;
            // 
            // labelPauseDuration
            // 
            this.labelPauseDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPauseDuration.AutoSize = true;
            this.labelPauseDuration.Location = new System.Drawing.Point(3, 6);
            this.labelPauseDuration.Name = "labelPauseDuration";
            this.labelPauseDuration.Size = new System.Drawing.Size(45, 13);
            this.labelPauseDuration.TabIndex = 14;
            this.labelPauseDuration.Text = "duration";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.buttonOK);
            this.flowLayoutPanel3.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(156, 61);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(212, 32);
            this.flowLayoutPanel3.TabIndex = 15;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(3, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 26);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(109, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 26);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(371, 110);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // FormDuplicatePoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(371, 110);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDuplicatePoint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormDuplicatePoint";
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSpeed)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private TalriTiaAppControls.Controls.TimeSpanCtrl numericPauseDuration;
        private System.Windows.Forms.Label labelPauseDuration;
        private System.Windows.Forms.Label labelSpeedOnSecondPoint;
        private TalriTiaAppControls.Controls.NumericCtrl numericSpeed;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
