namespace TalriTiaAppControls.Controls
{
	partial class FileSelectionLine
	{
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナーで生成されたコード

		/// <summary> 
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.textBoxSrcPath = new System.Windows.Forms.TextBox();
			this.buttonSrcPath = new System.Windows.Forms.Button();
			this.tableLayoutPanel8.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.ColumnCount = 2;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel8.Controls.Add(this.textBoxSrcPath, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.buttonSrcPath, 1, 0);
			this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 1;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tableLayoutPanel8.Size = new System.Drawing.Size(77, 40);
			this.tableLayoutPanel8.TabIndex = 1;
			// 
			// textBoxSrcPath
			// 
			this.textBoxSrcPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSrcPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.8F);
			this.textBoxSrcPath.Location = new System.Drawing.Point(3, 9);
			this.textBoxSrcPath.Name = "textBoxSrcPath";
			this.textBoxSrcPath.ReadOnly = true;
			this.textBoxSrcPath.Size = new System.Drawing.Size(35, 21);
			this.textBoxSrcPath.TabIndex = 1;
			// 
			// buttonSrcPath
			// 
			this.buttonSrcPath.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonSrcPath.Image = global::TalriTiaAppControls.Properties.Resources.fileOpenIcon;
			this.buttonSrcPath.Location = new System.Drawing.Point(44, 6);
			this.buttonSrcPath.MinimumSize = new System.Drawing.Size(28, 28);
			this.buttonSrcPath.Name = "buttonSrcPath";
			this.buttonSrcPath.Size = new System.Drawing.Size(30, 28);
			this.buttonSrcPath.TabIndex = 2;
			this.buttonSrcPath.UseVisualStyleBackColor = true;
			// 
			// FileSelectionLine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel8);
			this.Name = "FileSelectionLine";
			this.Size = new System.Drawing.Size(77, 40);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
		private System.Windows.Forms.TextBox textBoxSrcPath;
		private System.Windows.Forms.Button buttonSrcPath;
	}
}
