namespace TortaNiaControls.Controls {
    partial class GeoPointTinyCtrl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.textBoxCoords = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxCoords
            // 
            this.textBoxCoords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCoords.Location = new System.Drawing.Point(0, 0);
            this.textBoxCoords.Name = "textBoxCoords";
            this.textBoxCoords.Size = new System.Drawing.Size(156, 20);
            this.textBoxCoords.TabIndex = 0;
            // 
            // GeoPointTinyCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxCoords);
            this.MinimumSize = new System.Drawing.Size(150, 20);
            this.Name = "GeoPointTinyCtrl";
            this.Size = new System.Drawing.Size(156, 33);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxCoords;
    }
}
