namespace GsgUi.Editors.Trajectory.Charts
{
    partial class BasicChart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BorderlineColor = System.Drawing.Color.Transparent;
            this.chart.BorderSkin.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea.AxisX.IsLabelAutoFit = false;
            chartArea.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
            chartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea.AxisX.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea.AxisX.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.InsideArea;
            chartArea.AxisX.MinorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea.AxisX.MinorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            chartArea.AxisY.IsLabelAutoFit = false;
            chartArea.AxisY.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
            chartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea.AxisY.MajorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea.AxisY.MajorTickMark.TickMarkStyle = System.Windows.Forms.DataVisualization.Charting.TickMarkStyle.InsideArea;
            chartArea.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea.AxisY.MinorTickMark.LineColor = System.Drawing.Color.LightGray;
            chartArea.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            chartArea.Name = "chartArea";
            this.chart.ChartAreas.Add(chartArea);
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Margin = new System.Windows.Forms.Padding(0);
            this.chart.Name = "chart";
            this.chart.Size = new System.Drawing.Size(262, 168);
            this.chart.TabIndex = 1;
            this.chart.Text = "chart";
            this.chart.MouseUp += OnMouseUp;
            // 
            // BasicChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chart);
            this.Name = "BasicChart";
            this.Size = new System.Drawing.Size(262, 168);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
    }
}
