using System;

namespace GsgUi.Remote.FileManagement {
	partial class FormFileManager {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose ( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent () {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFileManager));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.listViewPc = new System.Windows.Forms.ListView();
			this.columnPcHdrName = new System.Windows.Forms.ColumnHeader();
			this.columnPcHdrSize = new System.Windows.Forms.ColumnHeader();
			this.columnPcHdrDate = new System.Windows.Forms.ColumnHeader();
			this.listViewDev = new System.Windows.Forms.ListView();
			this.columnDevHdrName = new System.Windows.Forms.ColumnHeader();
			this.columnDevHdrSize = new System.Windows.Forms.ColumnHeader();
			this.columnDevHdrType = new System.Windows.Forms.ColumnHeader();
			this.buttonRename = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonCopy = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.labelDevStatus = new System.Windows.Forms.Label();
			this.labelPcStatus = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxDev = new System.Windows.Forms.TextBox();
			this.buttonRefreshDevFiles = new System.Windows.Forms.Button();
			this.buttonConnections = new System.Windows.Forms.Button();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonChangePcRoot = new System.Windows.Forms.Button();
			this.textBoxPc = new System.Windows.Forms.TextBox();
			this.buttonRefreshPcFiles = new System.Windows.Forms.Button();
			this.tableLayoutPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 4;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.Controls.Add(this.listViewPc, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.listViewDev, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.buttonRename, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonEdit, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonCopy, 2, 3);
			this.tableLayoutPanel.Controls.Add(this.buttonDelete, 3, 3);
			this.tableLayoutPanel.Controls.Add(this.labelDevStatus, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.labelPcStatus, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 2, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 4;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(584, 412);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// listViewPc
			// 
			this.listViewPc.AllowDrop = true;
			this.listViewPc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnPcHdrName,
            this.columnPcHdrSize,
            this.columnPcHdrDate});
			this.tableLayoutPanel.SetColumnSpan(this.listViewPc, 2);
			this.listViewPc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPc.FullRowSelect = true;
			this.listViewPc.GridLines = true;
			this.listViewPc.LabelEdit = true;
			this.listViewPc.Location = new System.Drawing.Point(295, 41);
			this.listViewPc.Name = "listViewPc";
			this.listViewPc.Size = new System.Drawing.Size(286, 318);
			this.listViewPc.TabIndex = 5;
			this.listViewPc.UseCompatibleStateImageBehavior = false;
			this.listViewPc.View = System.Windows.Forms.View.Details;
			this.listViewPc.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnAfterLabelEdit);
			this.listViewPc.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnBeforeLabelEdit);
			this.listViewPc.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
			this.listViewPc.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.listViewPc.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOverPc);
			this.listViewPc.DoubleClick += new System.EventHandler(this.OnLvDoubleClick);
			this.listViewPc.Enter += new System.EventHandler(this.OnLvEnter);
			this.listViewPc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnLvKeyUp);
			this.listViewPc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnLvMouseUp);
			this.listViewPc.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnLvPreviewKeyDown);
			// 
			// columnPcHdrName
			// 
			this.columnPcHdrName.Text = "Name";
			// 
			// columnPcHdrSize
			// 
			this.columnPcHdrSize.Text = "Size";
			// 
			// columnPcHdrDate
			// 
			this.columnPcHdrDate.Text = "Date";
			// 
			// listViewDev
			// 
			this.listViewDev.AllowDrop = true;
			this.listViewDev.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDevHdrName,
            this.columnDevHdrSize,
            this.columnDevHdrType});
			this.tableLayoutPanel.SetColumnSpan(this.listViewDev, 2);
			this.listViewDev.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewDev.FullRowSelect = true;
			this.listViewDev.GridLines = true;
			this.listViewDev.LabelEdit = true;
			this.listViewDev.Location = new System.Drawing.Point(3, 41);
			this.listViewDev.Name = "listViewDev";
			this.listViewDev.Size = new System.Drawing.Size(286, 318);
			this.listViewDev.TabIndex = 4;
			this.listViewDev.UseCompatibleStateImageBehavior = false;
			this.listViewDev.View = System.Windows.Forms.View.Details;
			this.listViewDev.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnAfterLabelEdit);
			this.listViewDev.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.OnBeforeLabelEdit);
			this.listViewDev.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
			this.listViewDev.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.listViewDev.DragOver += new System.Windows.Forms.DragEventHandler( this.OnDragOverDev );
			this.listViewDev.DoubleClick += new System.EventHandler(this.OnLvDoubleClick);
			this.listViewDev.Enter += new System.EventHandler(this.OnLvEnter);
			this.listViewDev.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnLvKeyUp);
			this.listViewDev.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnLvMouseUp);
			this.listViewDev.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnLvPreviewKeyDown);
			// 
			// columnDevHdrName
			// 
			this.columnDevHdrName.Text = "Name";
			// 
			// columnDevHdrSize
			// 
			this.columnDevHdrSize.Text = "Size";
			// 
			// columnDevHdrType
			// 
			this.columnDevHdrType.Text = "Type";
			// 
			// buttonRename
			// 
			this.buttonRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRename.Location = new System.Drawing.Point(3, 384);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(140, 25);
			this.buttonRename.TabIndex = 6;
			this.buttonRename.TabStop = false;
			this.buttonRename.Text = "F2 Rename";
			this.buttonRename.UseVisualStyleBackColor = true;
			this.buttonRename.Click += new System.EventHandler(this.OnButtonRename);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEdit.Location = new System.Drawing.Point(149, 384);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(140, 25);
			this.buttonEdit.TabIndex = 7;
			this.buttonEdit.TabStop = false;
			this.buttonEdit.Text = "F4 Edit";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.OnButtonEdit);
			// 
			// buttonCopy
			// 
			this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCopy.Enabled = false;
			this.buttonCopy.Location = new System.Drawing.Point(295, 384);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new System.Drawing.Size(140, 25);
			this.buttonCopy.TabIndex = 8;
			this.buttonCopy.TabStop = false;
			this.buttonCopy.Text = "F5 Copy";
			this.buttonCopy.UseVisualStyleBackColor = true;
			this.buttonCopy.Click += new System.EventHandler(this.OnButtonCopy);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.Location = new System.Drawing.Point(441, 384);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(140, 25);
			this.buttonDelete.TabIndex = 9;
			this.buttonDelete.TabStop = false;
			this.buttonDelete.Text = "F8 Delete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.OnButtonDelete);
			// 
			// labelDevStatus
			// 
			this.labelDevStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelDevStatus.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.labelDevStatus, 2);
			this.labelDevStatus.Location = new System.Drawing.Point(3, 365);
			this.labelDevStatus.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.labelDevStatus.Name = "labelDevStatus";
			this.labelDevStatus.Size = new System.Drawing.Size(16, 13);
			this.labelDevStatus.TabIndex = 0;
			this.labelDevStatus.Text = "...";
			// 
			// labelPcStatus
			// 
			this.labelPcStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelPcStatus.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.labelPcStatus, 2);
			this.labelPcStatus.Location = new System.Drawing.Point(295, 365);
			this.labelPcStatus.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.labelPcStatus.Name = "labelPcStatus";
			this.labelPcStatus.Size = new System.Drawing.Size(49, 13);
			this.labelPcStatus.TabIndex = 0;
			this.labelPcStatus.Text = "pcStatus";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanel1, 2);
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.textBoxDev, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.buttonRefreshDevFiles, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.buttonConnections, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(286, 32);
			this.tableLayoutPanel1.TabIndex = 12;
			// 
			// textBoxDev
			// 
			this.textBoxDev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDev.Location = new System.Drawing.Point(71, 6);
			this.textBoxDev.Name = "textBoxDev";
			this.textBoxDev.ReadOnly = true;
			this.textBoxDev.Size = new System.Drawing.Size(212, 20);
			this.textBoxDev.TabIndex = 0;
			this.textBoxDev.TabStop = false;
			// 
			// buttonRefreshDevFiles
			// 
			this.buttonRefreshDevFiles.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonRefreshDevFiles.Enabled = false;
			this.buttonRefreshDevFiles.Image = global::GsgUi.Properties.Resources.icoRefresh.ToBitmap();
			this.buttonRefreshDevFiles.Location = new System.Drawing.Point(37, 3);
			this.buttonRefreshDevFiles.Name = "buttonRefreshDevFiles";
			this.buttonRefreshDevFiles.Size = new System.Drawing.Size(28, 26);
			this.buttonRefreshDevFiles.TabIndex = 2;
			this.buttonRefreshDevFiles.TabStop = false;
			this.buttonRefreshDevFiles.UseVisualStyleBackColor = true;
			this.buttonRefreshDevFiles.Click += new System.EventHandler(this.OnButtonRefreshDevFiles);
			// 
			// buttonConnections
			// 
			this.buttonConnections.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonConnections.Image = global::GsgUi.Properties.Resources.icoConnections.ToBitmap();
			this.buttonConnections.Location = new System.Drawing.Point(3, 3);
			this.buttonConnections.Name = "buttonConnections";
			this.buttonConnections.Size = new System.Drawing.Size(28, 26);
			this.buttonConnections.TabIndex = 1;
			this.buttonConnections.TabStop = false;
			this.buttonConnections.UseVisualStyleBackColor = true;
			this.buttonConnections.Click += new System.EventHandler(this.OnConnect);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanel2, 2);
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.buttonChangePcRoot, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.textBoxPc, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonRefreshPcFiles, 1, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(295, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(286, 32);
			this.tableLayoutPanel2.TabIndex = 13;
			// 
			// buttonChangePcRoot
			// 
			this.buttonChangePcRoot.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonChangePcRoot.Image = global::GsgUi.Properties.Resources.icoFolderOpen.ToBitmap();
			this.buttonChangePcRoot.Location = new System.Drawing.Point(255, 3);
			this.buttonChangePcRoot.Name = "buttonChangePcRoot";
			this.buttonChangePcRoot.Size = new System.Drawing.Size(28, 26);
			this.buttonChangePcRoot.TabIndex = 3;
			this.buttonChangePcRoot.TabStop = false;
			this.buttonChangePcRoot.UseVisualStyleBackColor = true;
			this.buttonChangePcRoot.Click += new System.EventHandler(this.OnChangePcRoot);
			// 
			// textBoxPc
			// 
			this.textBoxPc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPc.Location = new System.Drawing.Point(3, 6);
			this.textBoxPc.Name = "textBoxPc";
			this.textBoxPc.ReadOnly = true;
			this.textBoxPc.Size = new System.Drawing.Size(212, 20);
			this.textBoxPc.TabIndex = 0;
			this.textBoxPc.TabStop = false;
			// 
			// buttonRefreshPcFiles
			// 
			this.buttonRefreshPcFiles.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonRefreshPcFiles.Image = global::GsgUi.Properties.Resources.icoRefresh.ToBitmap();
			this.buttonRefreshPcFiles.Location = new System.Drawing.Point(221, 3);
			this.buttonRefreshPcFiles.Name = "buttonRefreshPcFiles";
			this.buttonRefreshPcFiles.Size = new System.Drawing.Size(28, 26);
			this.buttonRefreshPcFiles.TabIndex = 6;
			this.buttonRefreshPcFiles.TabStop = false;
			this.buttonRefreshPcFiles.UseVisualStyleBackColor = true;
			this.buttonRefreshPcFiles.Click += new System.EventHandler(this.OnButtonRefreshPcFiles);
			// 
			// FormFileManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 412);
			this.Controls.Add(this.tableLayoutPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormFileManager";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Device FileManager";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.SizeChanged += new System.EventHandler(OnFormSizeChanged);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Button buttonRename;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonCopy;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Label labelDevStatus;
		private System.Windows.Forms.Label labelPcStatus;
		private System.Windows.Forms.ListView listViewDev;
		private System.Windows.Forms.ListView listViewPc;
		private System.Windows.Forms.TextBox textBoxDev;
		private System.Windows.Forms.Button buttonRefreshDevFiles;
		private System.Windows.Forms.Button buttonConnections;
		private System.Windows.Forms.TextBox textBoxPc;
		private System.Windows.Forms.Button buttonChangePcRoot;
		private System.Windows.Forms.ColumnHeader columnDevHdrName;
		private System.Windows.Forms.ColumnHeader columnDevHdrSize;
		private System.Windows.Forms.ColumnHeader columnDevHdrType;
		private System.Windows.Forms.ColumnHeader columnPcHdrName;
		private System.Windows.Forms.ColumnHeader columnPcHdrSize;
		private System.Windows.Forms.ColumnHeader columnPcHdrDate;
		private System.Windows.Forms.Button buttonRefreshPcFiles;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	}
}
