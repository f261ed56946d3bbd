namespace GsgUi.Remote.Receiver
{
    partial class ReceiverConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelReceiverName = new System.Windows.Forms.Label();
            this.textBoxReceiverName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageColdStart = new System.Windows.Forms.TabPage();
            this.fieldTupleControlColdRestart = new TalriTiaAppControls.Controls.FieldTupleControl();
            this.tabPageNmeaPort = new System.Windows.Forms.TabPage();
            this.fieldTupleControlNmeaPort = new TalriTiaAppControls.Controls.FieldTupleControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageColdStart.SuspendLayout();
            this.tabPageNmeaPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelReceiverName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxReceiverName, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(682, 34);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // labelReceiverName
            // 
            this.labelReceiverName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelReceiverName.AutoSize = true;
            this.labelReceiverName.Location = new System.Drawing.Point(3, 10);
            this.labelReceiverName.Name = "labelReceiverName";
            this.labelReceiverName.Size = new System.Drawing.Size(33, 13);
            this.labelReceiverName.TabIndex = 0;
            this.labelReceiverName.Text = "name";
            // 
            // textBoxReceiverName
            // 
            this.textBoxReceiverName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReceiverName.Location = new System.Drawing.Point(42, 7);
            this.textBoxReceiverName.Name = "textBoxReceiverName";
            this.textBoxReceiverName.Size = new System.Drawing.Size(637, 20);
            this.textBoxReceiverName.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tabControl1, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(688, 501);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.Controls.Add(this.buttonOK);
            this.flowLayoutPanel3.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(473, 466);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(212, 32);
            this.flowLayoutPanel3.TabIndex = 17;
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageNmeaPort);
            this.tabControl1.Controls.Add(this.tabPageColdStart);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 43);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(682, 417);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageColdStart
            // 
            this.tabPageColdStart.AutoScroll = true;
            this.tabPageColdStart.Controls.Add(this.fieldTupleControlColdRestart);
            this.tabPageColdStart.Location = new System.Drawing.Point(4, 22);
            this.tabPageColdStart.Name = "tabPage1";
            this.tabPageColdStart.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageColdStart.Size = new System.Drawing.Size(674, 391);
            this.tabPageColdStart.TabIndex = 0;
            this.tabPageColdStart.Text = "cold start";
            this.tabPageColdStart.UseVisualStyleBackColor = true;
            // 
            // fieldTupleControlColdRestart
            // 
            this.fieldTupleControlColdRestart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldTupleControlColdRestart.EmbeddedScrollsEnabled = false;
            this.fieldTupleControlColdRestart.Location = new System.Drawing.Point(3, 3);
            this.fieldTupleControlColdRestart.Name = "fieldTupleControlColdRestart";
            this.fieldTupleControlColdRestart.Size = new System.Drawing.Size(668, 385);
            this.fieldTupleControlColdRestart.TabIndex = 2;
            // 
            // tabPageNmeaPort
            // 
            this.tabPageNmeaPort.Controls.Add(this.fieldTupleControlNmeaPort);
            this.tabPageNmeaPort.Location = new System.Drawing.Point(4, 22);
            this.tabPageNmeaPort.Name = "tabPageNmeaPort";
            this.tabPageNmeaPort.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNmeaPort.Size = new System.Drawing.Size(674, 391);
            this.tabPageNmeaPort.TabIndex = 1;
            this.tabPageNmeaPort.Text = "nmea port";
            this.tabPageNmeaPort.UseVisualStyleBackColor = true;
            // 
            // fieldTupleControlNmeaPort
            // 
            this.fieldTupleControlNmeaPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldTupleControlNmeaPort.EmbeddedScrollsEnabled = false;
            this.fieldTupleControlNmeaPort.Location = new System.Drawing.Point(3, 3);
            this.fieldTupleControlNmeaPort.Name = "fieldTupleControlNmeaPort";
            this.fieldTupleControlNmeaPort.Size = new System.Drawing.Size(668, 385);
            this.fieldTupleControlNmeaPort.TabIndex = 3;
            // 
            // ReceiverConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 650);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "ReceiverConfigForm";
            this.Text = "ReceiverConfigForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageColdStart.ResumeLayout(false);
            this.tabPageNmeaPort.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelReceiverName;
        private System.Windows.Forms.TextBox textBoxReceiverName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageColdStart;
        private TalriTiaAppControls.Controls.FieldTupleControl fieldTupleControlColdRestart;
        private System.Windows.Forms.TabPage tabPageNmeaPort;
        private TalriTiaAppControls.Controls.FieldTupleControl fieldTupleControlNmeaPort;
    }
}
