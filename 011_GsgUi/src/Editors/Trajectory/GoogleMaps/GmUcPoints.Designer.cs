namespace GsgUi.Editors.Trajectory.GoogleMaps
{
    partial class GmUcPoints
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GmUcPoints));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonAdd = new System.Windows.Forms.ToolStripButton();
            this.buttonEdit = new System.Windows.Forms.ToolStripButton();
            this.buttonMultiEdit = new System.Windows.Forms.ToolStripButton();
            this.buttonDelete = new System.Windows.Forms.ToolStripButton();
            this.buttonDuplicate = new System.Windows.Forms.ToolStripButton();
            this.buttonEnclose = new System.Windows.Forms.ToolStripButton();
            this.buttonUpdateElevation = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.listView = new TalriTiaAppControls.ListViewEx.ListViewNoFlick();
            this.LvHdrIndex = new System.Windows.Forms.ColumnHeader();
            this.LvHdrTime = new System.Windows.Forms.ColumnHeader();
            this.LvHdrAltitude = new System.Windows.Forms.ColumnHeader();
            this.LvHdrSpeed = new System.Windows.Forms.ColumnHeader();
            this.LvHdrLatitude = new System.Windows.Forms.ColumnHeader();
            this.LvHdrLongitude = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listView, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(298, 385);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.toolStrip);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(292, 25);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // toolStrip
            // 
            this.toolStrip.CanOverflow = false;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonAdd,
            this.buttonEdit,
            this.buttonMultiEdit,
            this.buttonDelete,
            this.buttonDuplicate,
            this.buttonEnclose,
            this.buttonUpdateElevation,
            this.toolStripDropDownButton1});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(68, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(224, 25);
            this.toolStrip.TabIndex = 6;
            this.toolStrip.Text = "toolStrip1";
            // 
            // buttonAdd
            // 
            this.buttonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(23, 22);
            this.buttonAdd.Text = "toolStripButton1";
            this.buttonAdd.Click += new System.EventHandler(this.OnClickAdd);
            // 
            // buttonEdit
            // 
            this.buttonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(23, 22);
            this.buttonEdit.Text = "toolStripButton3";
            this.buttonEdit.Click += new System.EventHandler(this.OnClickEdit);
            // 
            // buttonMultiEdit
            // 
            this.buttonMultiEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMultiEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonMultiEdit.Image")));
            this.buttonMultiEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonMultiEdit.Name = "buttonMultiEdit";
            this.buttonMultiEdit.Size = new System.Drawing.Size(23, 22);
            this.buttonMultiEdit.Text = "toolStripButton4";
            this.buttonMultiEdit.Click += new System.EventHandler(this.OnClickMultiEdit);
            // 
            // buttonDelete
            // 
            this.buttonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(23, 22);
            this.buttonDelete.Text = "toolStripButton5";
            this.buttonDelete.Click += new System.EventHandler(this.OnClickDelete);
            // 
            // buttonDuplicate
            // 
            this.buttonDuplicate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonDuplicate.Image = global::GsgUi.Properties.Resources.icoStopSign;
            this.buttonDuplicate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDuplicate.Name = "buttonDuplicate";
            this.buttonDuplicate.Size = new System.Drawing.Size(23, 22);
            this.buttonDuplicate.Text = "toolStripButton2";
            this.buttonDuplicate.Click += new System.EventHandler(this.OnClickDuplicate);
            // 
            // buttonEnclose
            // 
            this.buttonEnclose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonEnclose.Image = global::GsgUi.Properties.Resources.icoEncloseTrajectory;
            this.buttonEnclose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEnclose.Name = "buttonEnclose";
            this.buttonEnclose.Size = new System.Drawing.Size(23, 22);
            this.buttonEnclose.Text = "toolStripButton1";
            this.buttonEnclose.Click += new System.EventHandler(this.OnClickEnclose);
            // 
            // buttonUpdateElevation
            // 
            this.buttonUpdateElevation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonUpdateElevation.Image = global::GsgUi.Properties.Resources.icoMountain;
            this.buttonUpdateElevation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonUpdateElevation.Name = "buttonUpdateElevation";
            this.buttonUpdateElevation.Size = new System.Drawing.Size(23, 22);
            this.buttonUpdateElevation.Text = "toolStripButton6";
            this.buttonUpdateElevation.Click += new System.EventHandler(this.OnClickUpdateElevation);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem3,
            this.toolStripMenuItem2});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(216, 22);
            this.toolStripMenuItem1.Text = "Don't quantize timestamps";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(216, 22);
            this.toolStripMenuItem3.Text = "Quantize with 1 s (1 Hz)";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Checked = true;
            this.toolStripMenuItem2.CheckOnClick = true;
            this.toolStripMenuItem2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(216, 22);
            this.toolStripMenuItem2.Text = "Quantize with 0.1 s (10 Hz)";
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.LvHdrIndex,
            this.LvHdrTime,
            this.LvHdrAltitude,
            this.LvHdrSpeed,
            this.LvHdrLatitude,
            this.LvHdrLongitude});
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 31);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(298, 354);
            this.listView.TabIndex = 5;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnLvSelectedItemChanged);
            this.listView.DoubleClick += new System.EventHandler(this.OnClickEdit);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnLvKeyDown);
            this.listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyOrMouseUp);
            this.listView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnKeyOrMouseUp);
            // 
            // LvHdrIndex
            // 
            this.LvHdrIndex.Text = "#";
            this.LvHdrIndex.Width = 31;
            // 
            // LvHdrTime
            // 
            this.LvHdrTime.Text = "t";
            this.LvHdrTime.Width = 29;
            // 
            // LvHdrAltitude
            // 
            this.LvHdrAltitude.Text = "h";
            this.LvHdrAltitude.Width = 36;
            // 
            // LvHdrSpeed
            // 
            this.LvHdrSpeed.Text = "v";
            this.LvHdrSpeed.Width = 34;
            // 
            // LvHdrLatitude
            // 
            this.LvHdrLatitude.Text = "latitude";
            this.LvHdrLatitude.Width = 66;
            // 
            // LvHdrLongitude
            // 
            this.LvHdrLongitude.Text = "longitude";
            // 
            // GmUcPoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GmUcPoints";
            this.Size = new System.Drawing.Size(298, 385);
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TalriTiaAppControls.ListViewEx.ListViewNoFlick listView;
        private System.Windows.Forms.ColumnHeader LvHdrIndex;
        private System.Windows.Forms.ColumnHeader LvHdrLatitude;
        private System.Windows.Forms.ColumnHeader LvHdrLongitude;
        private System.Windows.Forms.ColumnHeader LvHdrAltitude;
        private System.Windows.Forms.ColumnHeader LvHdrSpeed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ColumnHeader LvHdrTime;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton buttonAdd;
        private System.Windows.Forms.ToolStripButton buttonDuplicate;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripButton buttonMultiEdit;
        private System.Windows.Forms.ToolStripButton buttonDelete;
        private System.Windows.Forms.ToolStripButton buttonEdit;
        private System.Windows.Forms.ToolStripButton buttonUpdateElevation;
        private System.Windows.Forms.ToolStripButton buttonEnclose;
    }
}
