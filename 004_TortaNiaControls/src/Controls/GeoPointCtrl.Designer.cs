namespace TortaNiaControls.Controls
{
    partial class GeoPointCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeoPointCtrl));
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.longitudeDegMin = new System.Windows.Forms.TextBox();
            this.labelLatitude = new System.Windows.Forms.Label();
            this.labelLongitude = new System.Windows.Forms.Label();
            this.longitudeTextBox = new System.Windows.Forms.TextBox();
            this.longitudeDeg = new System.Windows.Forms.TextBox();
            this.labelDeg = new System.Windows.Forms.Label();
            this.labelDegMinSec = new System.Windows.Forms.Label();
            this.labelDegMin = new System.Windows.Forms.Label();
            this.latitudeDeg = new System.Windows.Forms.TextBox();
            this.latitudeTextBox = new System.Windows.Forms.TextBox();
            this.latitudeDegMin = new System.Windows.Forms.TextBox();
            this.latitudeDegMinSec = new System.Windows.Forms.TextBox();
            this.longitudeDegMinSec = new System.Windows.Forms.TextBox();
            this.altitudePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.labelAltitude = new System.Windows.Forms.Label();
            this.numericAltitude = new TalriTiaAppControls.Controls.NumericCtrl();
            this.tablePanel.SuspendLayout();
            this.altitudePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAltitude)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel
            // 
            resources.ApplyResources(this.tablePanel, "tablePanel");
            this.tablePanel.Controls.Add(this.longitudeDegMin, 3, 2);
            this.tablePanel.Controls.Add(this.labelLatitude, 0, 1);
            this.tablePanel.Controls.Add(this.labelLongitude, 0, 2);
            this.tablePanel.Controls.Add(this.longitudeTextBox, 1, 2);
            this.tablePanel.Controls.Add(this.longitudeDeg, 2, 2);
            this.tablePanel.Controls.Add(this.labelDeg, 2, 0);
            this.tablePanel.Controls.Add(this.labelDegMinSec, 4, 0);
            this.tablePanel.Controls.Add(this.labelDegMin, 3, 0);
            this.tablePanel.Controls.Add(this.latitudeDeg, 2, 1);
            this.tablePanel.Controls.Add(this.latitudeTextBox, 1, 1);
            this.tablePanel.Controls.Add(this.latitudeDegMin, 3, 1);
            this.tablePanel.Controls.Add(this.latitudeDegMinSec, 4, 1);
            this.tablePanel.Controls.Add(this.longitudeDegMinSec, 4, 2);
            this.tablePanel.Controls.Add(this.altitudePanel, 0, 3);
            this.tablePanel.Name = "tablePanel";
            // 
            // longitudeDegMin
            // 
            resources.ApplyResources(this.longitudeDegMin, "longitudeDegMin");
            this.longitudeDegMin.Name = "longitudeDegMin";
            this.longitudeDegMin.ReadOnly = true;
            this.longitudeDegMin.TabStop = false;
            // 
            // labelLatitude
            // 
            resources.ApplyResources(this.labelLatitude, "labelLatitude");
            this.labelLatitude.Name = "labelLatitude";
            // 
            // labelLongitude
            // 
            resources.ApplyResources(this.labelLongitude, "labelLongitude");
            this.labelLongitude.Name = "labelLongitude";
            // 
            // longitudeTextBox
            // 
            resources.ApplyResources(this.longitudeTextBox, "longitudeTextBox");
            this.longitudeTextBox.Name = "longitudeTextBox";
            this.longitudeTextBox.TextChanged += new System.EventHandler(this.longitudeTextBox_TextChanged);
            this.longitudeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.longitudeTextBox_KeyPress);
            this.longitudeTextBox.Leave += new System.EventHandler(this.longitudeTextBox_Leave);
            this.longitudeTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.longitudeTextBox_PreviewKeyDown);
            // 
            // longitudeDeg
            // 
            resources.ApplyResources(this.longitudeDeg, "longitudeDeg");
            this.longitudeDeg.Name = "longitudeDeg";
            this.longitudeDeg.ReadOnly = true;
            this.longitudeDeg.TabStop = false;
            // 
            // labelDeg
            // 
            resources.ApplyResources(this.labelDeg, "labelDeg");
            this.labelDeg.Name = "labelDeg";
            // 
            // labelDegMinSec
            // 
            resources.ApplyResources(this.labelDegMinSec, "labelDegMinSec");
            this.labelDegMinSec.Name = "labelDegMinSec";
            // 
            // labelDegMin
            // 
            resources.ApplyResources(this.labelDegMin, "labelDegMin");
            this.labelDegMin.Name = "labelDegMin";
            // 
            // latitudeDeg
            // 
            resources.ApplyResources(this.latitudeDeg, "latitudeDeg");
            this.latitudeDeg.Name = "latitudeDeg";
            this.latitudeDeg.ReadOnly = true;
            this.latitudeDeg.TabStop = false;
            // 
            // latitudeTextBox
            // 
            resources.ApplyResources(this.latitudeTextBox, "latitudeTextBox");
            this.latitudeTextBox.Name = "latitudeTextBox";
            this.latitudeTextBox.TextChanged += new System.EventHandler(this.latitudeTextBox_TextChanged);
            this.latitudeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.latitudeTextBox_KeyPress);
            this.latitudeTextBox.Leave += new System.EventHandler(this.latitudeTextBox_Leave);
            this.latitudeTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.latitudeTextBox_PreviewKeyDown);
            // 
            // latitudeDegMin
            // 
            resources.ApplyResources(this.latitudeDegMin, "latitudeDegMin");
            this.latitudeDegMin.Name = "latitudeDegMin";
            this.latitudeDegMin.ReadOnly = true;
            this.latitudeDegMin.TabStop = false;
            // 
            // latitudeDegMinSec
            // 
            resources.ApplyResources(this.latitudeDegMinSec, "latitudeDegMinSec");
            this.latitudeDegMinSec.Name = "latitudeDegMinSec";
            this.latitudeDegMinSec.ReadOnly = true;
            this.latitudeDegMinSec.TabStop = false;
            // 
            // longitudeDegMinSec
            // 
            resources.ApplyResources(this.longitudeDegMinSec, "longitudeDegMinSec");
            this.longitudeDegMinSec.Name = "longitudeDegMinSec";
            this.longitudeDegMinSec.ReadOnly = true;
            this.longitudeDegMinSec.TabStop = false;
            // 
            // altitudePanel
            // 
            resources.ApplyResources(this.altitudePanel, "altitudePanel");
            this.tablePanel.SetColumnSpan(this.altitudePanel, 5);
            this.altitudePanel.Controls.Add(this.labelAltitude);
            this.altitudePanel.Controls.Add(this.numericAltitude);
            this.altitudePanel.Name = "altitudePanel";
            // 
            // labelAltitude
            // 
            resources.ApplyResources(this.labelAltitude, "labelAltitude");
            this.labelAltitude.Name = "labelAltitude";
            // 
            // numericAltitude
            // 
            resources.ApplyResources(this.numericAltitude, "numericAltitude");
            this.numericAltitude.DecimalPlaces = 2;
            this.numericAltitude.DoubleMaximum = 20200000D;
            this.numericAltitude.DoubleMinimum = -1000D;
            this.numericAltitude.DoubleValue = 0D;
            this.numericAltitude.IntMaximum = 20200000;
            this.numericAltitude.IntMinimum = -1000;
            this.numericAltitude.IntValue = 0;
            this.numericAltitude.Maximum = new decimal(new int[] {
            20200000,
            0,
            0,
            0});
            this.numericAltitude.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericAltitude.Name = "numericAltitude";
            this.numericAltitude.ValueChanged += new System.EventHandler(this.numericAltitude_ValueChanged);
            // 
            // GeoPointCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel);
            this.Name = "GeoPointCtrl";
            this.tablePanel.ResumeLayout(false);
            this.tablePanel.PerformLayout();
            this.altitudePanel.ResumeLayout(false);
            this.altitudePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAltitude)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tablePanel;
        public System.Windows.Forms.TextBox longitudeDegMin;
        private System.Windows.Forms.Label labelLatitude;
        private System.Windows.Forms.Label labelLongitude;
        public System.Windows.Forms.TextBox longitudeTextBox;
        public System.Windows.Forms.TextBox longitudeDeg;
        private System.Windows.Forms.Label labelDeg;
        private System.Windows.Forms.Label labelDegMinSec;
        private System.Windows.Forms.Label labelDegMin;
        public System.Windows.Forms.TextBox latitudeDeg;
        public System.Windows.Forms.TextBox latitudeTextBox;
        public System.Windows.Forms.TextBox latitudeDegMin;
        public System.Windows.Forms.TextBox latitudeDegMinSec;
        public System.Windows.Forms.TextBox longitudeDegMinSec;
        private System.Windows.Forms.Label labelAltitude;
        public TalriTiaAppControls.Controls.NumericCtrl numericAltitude;
        private System.Windows.Forms.FlowLayoutPanel altitudePanel;
    }
}
