using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GsgUi.Editors.EventEditor
{
    public partial class GsgEventEditorDuplicate
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer added non-visual components.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call disposes the child controls, including the table layout and everything
            // placed in it.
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
            this.numericRelRange = new TalriTiaAppControls.Controls.NumericCtrl();
            this.numericRelDoppler = new TalriTiaAppControls.Controls.NumericCtrl();
            this.numericRelPower = new TalriTiaAppControls.Controls.NumericCtrl();
            this.numericEffectiveTime = new TalriTiaAppControls.Controls.NumericCtrl();
            this.numericTargetChannel = new TalriTiaAppControls.Controls.NumericCtrl();
            this.labelRelRange = new System.Windows.Forms.Label();
            this.labelRelDoppler = new System.Windows.Forms.Label();
            this.labelRelPower = new System.Windows.Forms.Label();
            this.labelEffectiveTime = new System.Windows.Forms.Label();
            this.labelTargetChannel = new System.Windows.Forms.Label();
            this.checkBoxTargetChannel = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelDoppler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEffectiveTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTargetChannel)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.numericRelRange, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericRelDoppler, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericRelPower, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericEffectiveTime, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.numericTargetChannel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelRelRange, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelRelDoppler, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelRelPower, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelEffectiveTime, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelTargetChannel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxTargetChannel, 2, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(197, 130);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // numericRelRange
            // 
            this.numericRelRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericRelRange.Location = new System.Drawing.Point(93, 3);
            this.numericRelRange.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericRelRange.Name = "numericRelRange";
            this.numericRelRange.Size = new System.Drawing.Size(80, 20);
            this.numericRelRange.TabIndex = 1;
            // 
            // numericRelDoppler
            // 
            this.numericRelDoppler.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericRelDoppler.Location = new System.Drawing.Point(93, 29);
            this.numericRelDoppler.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericRelDoppler.Name = "numericRelDoppler";
            this.numericRelDoppler.Size = new System.Drawing.Size(80, 20);
            this.numericRelDoppler.TabIndex = 2;
            // 
            // numericRelPower
            // 
            this.numericRelPower.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericRelPower.Location = new System.Drawing.Point(93, 55);
            this.numericRelPower.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericRelPower.Name = "numericRelPower";
            this.numericRelPower.Size = new System.Drawing.Size(80, 20);
            this.numericRelPower.TabIndex = 3;
            // 
            // numericEffectiveTime
            // 
            this.numericEffectiveTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericEffectiveTime.Location = new System.Drawing.Point(93, 81);
            this.numericEffectiveTime.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericEffectiveTime.Name = "numericEffectiveTime";
            this.numericEffectiveTime.Size = new System.Drawing.Size(80, 20);
            this.numericEffectiveTime.TabIndex = 4;
            // 
            // numericTargetChannel
            // 
            this.numericTargetChannel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericTargetChannel.Location = new System.Drawing.Point(93, 107);
            this.numericTargetChannel.MinimumSize = new System.Drawing.Size(80, 0);
            this.numericTargetChannel.Name = "numericTargetChannel";
            this.numericTargetChannel.Size = new System.Drawing.Size(80, 20);
            this.numericTargetChannel.TabIndex = 5;
            // 
            // labelRelRange
            // 
            this.labelRelRange.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelRelRange.AutoSize = true;
            this.labelRelRange.Location = new System.Drawing.Point(11, 6);
            this.labelRelRange.Name = "labelRelRange";
            this.labelRelRange.Size = new System.Drawing.Size(76, 13);
            this.labelRelRange.TabIndex = 5;
            this.labelRelRange.Text = "Relative range";
            // 
            // labelRelDoppler
            // 
            this.labelRelDoppler.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelRelDoppler.AutoSize = true;
            this.labelRelDoppler.Location = new System.Drawing.Point(3, 32);
            this.labelRelDoppler.Name = "labelRelDoppler";
            this.labelRelDoppler.Size = new System.Drawing.Size(84, 13);
            this.labelRelDoppler.TabIndex = 6;
            this.labelRelDoppler.Text = "Relative doppler";
            // 
            // labelRelPower
            // 
            this.labelRelPower.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelRelPower.AutoSize = true;
            this.labelRelPower.Location = new System.Drawing.Point(9, 58);
            this.labelRelPower.Name = "labelRelPower";
            this.labelRelPower.Size = new System.Drawing.Size(78, 13);
            this.labelRelPower.TabIndex = 7;
            this.labelRelPower.Text = "Relative power";
            // 
            // labelEffectiveTime
            // 
            this.labelEffectiveTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelEffectiveTime.AutoSize = true;
            this.labelEffectiveTime.Enabled = false;
            this.labelEffectiveTime.Location = new System.Drawing.Point(16, 84);
            this.labelEffectiveTime.Name = "labelEffectiveTime";
            this.labelEffectiveTime.Size = new System.Drawing.Size(71, 13);
            this.labelEffectiveTime.TabIndex = 8;
            this.labelEffectiveTime.Text = "Effective time";
            // 
            // labelTargetChannel
            // 
            this.labelTargetChannel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelTargetChannel.AutoSize = true;
            this.labelTargetChannel.Location = new System.Drawing.Point(8, 110);
            this.labelTargetChannel.Name = "labelTargetChannel";
            this.labelTargetChannel.Size = new System.Drawing.Size(79, 13);
            this.labelTargetChannel.TabIndex = 9;
            this.labelTargetChannel.Text = "Target channel";
            // 
            // checkBoxTargetChannel
            // 
            this.checkBoxTargetChannel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxTargetChannel.AutoSize = true;
            this.checkBoxTargetChannel.Location = new System.Drawing.Point(179, 110);
            this.checkBoxTargetChannel.Name = "checkBoxTargetChannel";
            this.checkBoxTargetChannel.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTargetChannel.TabIndex = 6;
            this.checkBoxTargetChannel.UseVisualStyleBackColor = true;
            this.checkBoxTargetChannel.CheckedChanged += new System.EventHandler(this.OnTargetChannelCheckedChanged);
            // 
            // GsgEventEditorDuplicate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "GsgEventEditorDuplicate";
            this.Size = new System.Drawing.Size(197, 130);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelDoppler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRelPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEffectiveTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTargetChannel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TalriTiaAppControls.Controls.NumericCtrl numericRelRange;
        private TalriTiaAppControls.Controls.NumericCtrl numericRelDoppler;
        private TalriTiaAppControls.Controls.NumericCtrl numericRelPower;
        private TalriTiaAppControls.Controls.NumericCtrl numericEffectiveTime;
        private TalriTiaAppControls.Controls.NumericCtrl numericTargetChannel;
        /// <summary>
        /// The Text given to these labels in InitializeComponent is replaced by Localize during
        /// construction.
        /// </summary>
        private System.Windows.Forms.Label labelRelRange;
        private System.Windows.Forms.Label labelRelDoppler;
        private System.Windows.Forms.Label labelRelPower;
        private System.Windows.Forms.Label labelEffectiveTime;
        private System.Windows.Forms.Label labelTargetChannel;
        /// <summary>
        /// Sits in column 2 of row 4, beside the target channel control it enables.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxTargetChannel;
    }
}
