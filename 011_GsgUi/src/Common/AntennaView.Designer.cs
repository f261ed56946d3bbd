namespace GsgUi.Common
{
    partial class AntennaView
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
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.scene = new OpenTK.GLControl();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.cboxFrequency = new GsgUi.Common.ComboBoxAntennaFrequency();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.scene, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblFrequency, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.cboxFrequency, 1, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(234, 207);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // scene
            // 
            this.scene.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanel.SetColumnSpan(this.scene, 3);
            this.scene.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scene.Location = new System.Drawing.Point(3, 3);
            this.scene.Name = "scene";
            this.scene.Size = new System.Drawing.Size(228, 174);
            this.scene.TabIndex = 6;
            this.scene.VSync = false;
            this.scene.Load += new System.EventHandler(this.OnLoad);
            this.scene.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.scene.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.scene.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.scene.Resize += new System.EventHandler(this.OnResize);
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrequency.Location = new System.Drawing.Point(3, 180);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(57, 27);
            this.lblFrequency.TabIndex = 8;
            this.lblFrequency.Text = "Frequency";
            this.lblFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboxFrequency
            // 
            this.cboxFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboxFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxFrequency.FormattingEnabled = true;
            this.cboxFrequency.Location = new System.Drawing.Point(66, 183);
            this.cboxFrequency.Name = "cboxFrequency";
            this.cboxFrequency.Size = new System.Drawing.Size(150, 21);
            this.cboxFrequency.TabIndex = 9;
            this.cboxFrequency.SelectedIndexChanged += new System.EventHandler(this.OnSelectedFrequencyChanged);
            // 
            // AntennaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "AntennaView";
            this.Size = new System.Drawing.Size(234, 207);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private OpenTK.GLControl scene;
        private System.Windows.Forms.Label lblFrequency;
        private ComboBoxAntennaFrequency cboxFrequency;
    }
}
