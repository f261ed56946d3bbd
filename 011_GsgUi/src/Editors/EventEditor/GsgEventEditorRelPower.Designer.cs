namespace GsgUi.Editors.EventEditor
{
    partial class GsgEventEditorRelPower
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
            this.numericRelPower = new TalriTiaAppControls.Controls.NumericCtrl();
            this.labelRelPower = new System.Windows.Forms.Label();
            this.checkBoxDontAdjustNoise = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelPower)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.numericRelPower, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelRelPower, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDontAdjustNoise, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(192, 49);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // numericRelPower
            // 
            this.numericRelPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericRelPower.DoubleMaximum = 100D;
            this.numericRelPower.DoubleMinimum = 0D;
            this.numericRelPower.DoubleValue = 0D;
            this.numericRelPower.IntMaximum = 100;
            this.numericRelPower.IntMinimum = 0;
            this.numericRelPower.IntValue = 0;
            this.numericRelPower.Location = new System.Drawing.Point(3, 3);
            this.numericRelPower.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericRelPower.Name = "numericRelPower";
            this.numericRelPower.SelectAllOnEnter = false;
            this.numericRelPower.Size = new System.Drawing.Size(80, 20);
            this.numericRelPower.TabIndex = 1;
            // 
            // labelRelPower
            // 
            this.labelRelPower.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelRelPower.AutoSize = true;
            this.labelRelPower.Location = new System.Drawing.Point(89, 6);
            this.labelRelPower.Name = "labelRelPower";
            this.labelRelPower.Size = new System.Drawing.Size(100, 13);
            this.labelRelPower.TabIndex = 2;
            this.labelRelPower.Text = "Relative power (dB)";
            // 
            // checkBoxDontAdjustNoise
            // 
            this.checkBoxDontAdjustNoise.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxDontAdjustNoise, 2);
            this.checkBoxDontAdjustNoise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDontAdjustNoise.Location = new System.Drawing.Point(3, 29);
            this.checkBoxDontAdjustNoise.Name = "checkBoxDontAdjustNoise";
            this.checkBoxDontAdjustNoise.Size = new System.Drawing.Size(186, 17);
            this.checkBoxDontAdjustNoise.TabIndex = 3;
            this.checkBoxDontAdjustNoise.Text = "Don\'t adjust noise power";
            this.checkBoxDontAdjustNoise.UseVisualStyleBackColor = true;
            // 
            // GsgEventEditorRelPower
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GsgEventEditorRelPower";
            this.Size = new System.Drawing.Size(192, 49);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelPower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TalriTiaAppControls.Controls.NumericCtrl numericRelPower;
        private System.Windows.Forms.Label labelRelPower;
        private System.Windows.Forms.CheckBox checkBoxDontAdjustNoise;
    }
}
