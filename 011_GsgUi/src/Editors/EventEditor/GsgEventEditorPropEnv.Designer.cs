namespace GsgUi.Editors.EventEditor
{
    partial class GsgEventEditorPropEnv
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelEnvironmentModel = new System.Windows.Forms.Label();
            this.labelElevationSkyLimit = new System.Windows.Forms.Label();
            this.labelElevationObstructionLimit = new System.Windows.Forms.Label();
            this.labelNlosProbability = new System.Windows.Forms.Label();
            this.comboEnvironmentType = new System.Windows.Forms.ComboBox();
            this.numericElevationSkyLimit = new TalriTiaAppControls.Controls.NumericCtrl();
            this.numericElevationObstructionLimit = new TalriTiaAppControls.Controls.NumericCtrl();
            this.numericNlosProbability = new TalriTiaAppControls.Controls.NumericCtrl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericElevationSkyLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericElevationObstructionLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNlosProbability)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelEnvironmentModel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelElevationSkyLimit, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelElevationObstructionLimit, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelNlosProbability, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboEnvironmentType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericElevationSkyLimit, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericElevationObstructionLimit, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericNlosProbability, 1, 3);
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(338, 105);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelEnvironmentModel
            // 
            this.labelEnvironmentModel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelEnvironmentModel.AutoSize = true;
            this.labelEnvironmentModel.Location = new System.Drawing.Point(32, 7);
            this.labelEnvironmentModel.Name = "labelEnvironmentModel";
            this.labelEnvironmentModel.Size = new System.Drawing.Size(97, 13);
            this.labelEnvironmentModel.TabIndex = 0;
            this.labelEnvironmentModel.Text = "Environment model";
            // 
            // labelElevationSkyLimit
            // 
            this.labelElevationSkyLimit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelElevationSkyLimit.AutoSize = true;
            this.labelElevationSkyLimit.Location = new System.Drawing.Point(39, 33);
            this.labelElevationSkyLimit.Name = "labelElevationSkyLimit";
            this.labelElevationSkyLimit.Size = new System.Drawing.Size(90, 13);
            this.labelElevationSkyLimit.TabIndex = 2;
            this.labelElevationSkyLimit.Text = "Elevation sky limit";
            // 
            // labelElevationObstructionLimit
            // 
            this.labelElevationObstructionLimit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelElevationObstructionLimit.AutoSize = true;
            this.labelElevationObstructionLimit.Location = new System.Drawing.Point(3, 59);
            this.labelElevationObstructionLimit.Name = "labelElevationObstructionLimit";
            this.labelElevationObstructionLimit.Size = new System.Drawing.Size(126, 13);
            this.labelElevationObstructionLimit.TabIndex = 3;
            this.labelElevationObstructionLimit.Text = "Elevation obstruction limit";
            // 
            // labelNlosProbability
            // 
            this.labelNlosProbability.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelNlosProbability.AutoSize = true;
            this.labelNlosProbability.Location = new System.Drawing.Point(43, 85);
            this.labelNlosProbability.Name = "labelNlosProbability";
            this.labelNlosProbability.Size = new System.Drawing.Size(86, 13);
            this.labelNlosProbability.TabIndex = 4;
            this.labelNlosProbability.Text = "NLOS probability";
            // 
            // comboEnvironmentType
            // 
            this.comboEnvironmentType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboEnvironmentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEnvironmentType.FormattingEnabled = true;
            this.comboEnvironmentType.Location = new System.Drawing.Point(135, 3);
            this.comboEnvironmentType.MinimumSize = new System.Drawing.Size(200, 0);
            this.comboEnvironmentType.Name = "comboEnvironmentModel";
            this.comboEnvironmentType.Size = new System.Drawing.Size(200, 21);
            this.comboEnvironmentType.TabIndex = 5;
            this.comboEnvironmentType.SelectedIndexChanged += new System.EventHandler(this.OnChangedEnvironmentType);
            // 
            // numericElevationSkyLimit
            // 
            this.numericElevationSkyLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericElevationSkyLimit.DoubleMaximum = 100D;
            this.numericElevationSkyLimit.DoubleMinimum = 0D;
            this.numericElevationSkyLimit.DoubleValue = 0D;
            this.numericElevationSkyLimit.IntMaximum = 100;
            this.numericElevationSkyLimit.IntMinimum = 0;
            this.numericElevationSkyLimit.IntValue = 0;
            this.numericElevationSkyLimit.Location = new System.Drawing.Point(135, 30);
            this.numericElevationSkyLimit.Name = "numericElevationSkyLimit";
            this.numericElevationSkyLimit.SelectAllOnEnter = false;
            this.numericElevationSkyLimit.Size = new System.Drawing.Size(120, 20);
            this.numericElevationSkyLimit.TabIndex = 7;
            this.numericElevationSkyLimit.ValueChanged += new System.EventHandler(this.OnChangedElevationSkyLimit);
            // 
            // numericElevationObstructionLimit
            // 
            this.numericElevationObstructionLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericElevationObstructionLimit.DoubleMaximum = 100D;
            this.numericElevationObstructionLimit.DoubleMinimum = 0D;
            this.numericElevationObstructionLimit.DoubleValue = 0D;
            this.numericElevationObstructionLimit.IntMaximum = 100;
            this.numericElevationObstructionLimit.IntMinimum = 0;
            this.numericElevationObstructionLimit.IntValue = 0;
            this.numericElevationObstructionLimit.Location = new System.Drawing.Point(135, 56);
            this.numericElevationObstructionLimit.Name = "numericElevationObstructionLimit";
            this.numericElevationObstructionLimit.SelectAllOnEnter = false;
            this.numericElevationObstructionLimit.Size = new System.Drawing.Size(120, 20);
            this.numericElevationObstructionLimit.TabIndex = 8;
            this.numericElevationObstructionLimit.ValueChanged += new System.EventHandler(this.OnChangedElevationObstructionLimit);
            // 
            // numericNlosProbability
            // 
            this.numericNlosProbability.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericNlosProbability.DoubleMaximum = 100D;
            this.numericNlosProbability.DoubleMinimum = 0D;
            this.numericNlosProbability.DoubleValue = 0D;
            this.numericNlosProbability.IntMaximum = 100;
            this.numericNlosProbability.IntMinimum = 0;
            this.numericNlosProbability.IntValue = 0;
            this.numericNlosProbability.Location = new System.Drawing.Point(135, 82);
            this.numericNlosProbability.Name = "numericNlosProbability";
            this.numericNlosProbability.SelectAllOnEnter = false;
            this.numericNlosProbability.Size = new System.Drawing.Size(120, 20);
            this.numericNlosProbability.TabIndex = 9;
            this.numericNlosProbability.ValueChanged += new System.EventHandler(this.OnChangedNlosProbability);
            // 
            // GsgEventEditorPropEnv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GsgEventEditorPropEnv";
            this.Size = new System.Drawing.Size(338, 105);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericElevationSkyLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericElevationObstructionLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNlosProbability)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelEnvironmentModel;
        private System.Windows.Forms.Label labelElevationSkyLimit;
        private System.Windows.Forms.Label labelElevationObstructionLimit;
        private System.Windows.Forms.Label labelNlosProbability;
        private System.Windows.Forms.ComboBox comboEnvironmentType;
        private TalriTiaAppControls.Controls.NumericCtrl numericElevationSkyLimit;
        private TalriTiaAppControls.Controls.NumericCtrl numericElevationObstructionLimit;
        private TalriTiaAppControls.Controls.NumericCtrl numericNlosProbability;
    }
}
