/*
 * A Windows Forms user control for entering one point as three Cartesian coordinates, X, Y and Z
 * in meters, each in its own NumericCtrl box. The box values and a cached OrthoPoint are kept in
 * step in both directions. SetEcefPoint writes all three boxes while the events from the boxes are
 * suppressed. Edits by the user flow through numericValueChanged, which rebuilds the cached point
 * and raises ValueChanged only on a real change. SetOrientation moves the Y and Z pairs within the
 * table panel, either into one row or down three rows, and GetPreferredSize reports a fixed size
 * for each layout.
 */
using System;
using TalriTiaAppControls.Simple;
using TalriTiaAppControls.General;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using TortaNiaControls.Translation;

namespace TortaNiaControls.Controls {

  /// <summary>
  /// Control pro zadání souřadnic v systému ECEF.
  /// </summary>
  public class EcefPosCtrl: UserControl {

    /// <summary>
    /// Cached point that GetEcefPoint returns, so reading the value never touches the boxes.
    /// </summary>
    private OrthoPoint ecefPoint = OrthoPoint.Origin;

    /// <summary>
    /// Decimal places shown by all three boxes; with meters as the unit, 3 gives millimetre steps.
    /// </summary>
    private const int precision = 3;

    /// <summary>
    /// True only while SetEcefPoint writes the boxes, so that numericValueChanged ignores those
    /// writes.
    /// </summary>
    private bool blockEvents;


    ///<summary>Článek vyvolaný po změně hodnot.</summary>
    public event EcefPosCtrlEventHandler ValueChanged;

    ///<summary> Určuje, zda se jedná o vertikální (svisle) nebo horizontální (vodorovně) uspořádání zobrazených prvků.</summary>
    public OrientationType Orientation {
      get {
        return orientation;
      }
      set {
        SetOrientation(value);
      }
    }

    /// <summary>
    /// Starts as Horizontal because InitializeComponent already places all six controls in row 0,
    /// so no rearranging is needed at start.
    /// </summary>
    OrientationType orientation = OrientationType.Horizontal;


    /// <summary>
    /// Konstruktor.
    /// </summary>
    public EcefPosCtrl() {
      InitializeComponent();
      // These limits replace the ones set in InitializeComponent, so they must come after it; all
      // three axes share the same symmetric range.
      numericX.Minimum = -26578137m;
      numericX.Maximum = 26578137m;
      numericX.DecimalPlaces = precision;

      numericY.Minimum = -26578137m;
      numericY.Maximum = 26578137m;
      numericY.DecimalPlaces = precision;

      numericZ.Minimum = -26578137m;
      numericZ.Maximum = 26578137m;
      numericZ.DecimalPlaces = precision;
      // Runs after the limits are set because the tooltips are formatted from the current Minimum
      // and Maximum.
      Localize();
      // Puts the boxes and the cache in step at the origin without raising ValueChanged.
      SetEcefPoint(OrthoPoint.Origin);
    }


    private void Localize() {
      // In the designer the tooltips and translated labels are skipped, and the designer's label
      // texts remain.
      if (IdeParams.IsDesignMode()) {
        return;
      }
      GlobalToolTip.Add(numericX, AcToolTip.FormatLimits(numericX));
      GlobalToolTip.Add(numericY, AcToolTip.FormatLimits(numericY));
      GlobalToolTip.Add(numericZ, AcToolTip.FormatLimits(numericZ));
      labelX.Text = UnitsUtils.CombineWithUnits(GisControlsTranslation.LabelX(), UnitsOfMeasure.Meters);
      labelY.Text = UnitsUtils.CombineWithUnits(GisControlsTranslation.LabelY(), UnitsOfMeasure.Meters);
      labelZ.Text = UnitsUtils.CombineWithUnits(GisControlsTranslation.LabelZ(), UnitsOfMeasure.Meters);
    }


    /// <summary>
    /// Nastavení orientace pohledu.
    /// </summary>
    public void SetOrientation(OrientationType orientationType) {
      // Returns early when nothing changes, so repeated calls never rebuild the layout.
      if (orientationType == orientation) {
        return;
      }
      // Only the Y and Z pairs move; labelX and numericX stay in cells (0,0) and (1,0) in both
      // layouts.
      tablePanel.Controls.Remove(labelY);
      tablePanel.Controls.Remove(numericY);
      tablePanel.Controls.Remove(labelZ);
      tablePanel.Controls.Remove(numericZ);
      if (orientationType == OrientationType.Horizontal) {
        tablePanel.Controls.Add(labelY, 2, 0);
        tablePanel.Controls.Add(numericY, 3, 0);
        tablePanel.Controls.Add(labelZ, 4, 0);
        tablePanel.Controls.Add(numericZ, 5, 0);
        // Rows 1 and 2 collapse to zero height, and the three value columns split the width about
        // equally.
        tablePanel.RowStyles[1] = new RowStyle(SizeType.Absolute, 0f);
        tablePanel.RowStyles[2] = new RowStyle(SizeType.Absolute, 0f);
        tablePanel.ColumnStyles[0] = new ColumnStyle(SizeType.AutoSize);
        tablePanel.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 33.33f);
        tablePanel.ColumnStyles[2] = new ColumnStyle(SizeType.AutoSize);
        tablePanel.ColumnStyles[3] = new ColumnStyle(SizeType.Percent, 33.33f);
        tablePanel.ColumnStyles[4] = new ColumnStyle(SizeType.AutoSize);
        tablePanel.ColumnStyles[5] = new ColumnStyle(SizeType.Percent, 33.33f);
      } else {
        // Y and Z stack under X in rows 1 and 2, column 1 takes all the width, and columns 2 to 5
        // shrink to zero.
        tablePanel.Controls.Add(labelY, 0, 1);
        tablePanel.Controls.Add(numericY, 1, 1);
        tablePanel.Controls.Add(labelZ, 0, 2);
        tablePanel.Controls.Add(numericZ, 1, 2);
        tablePanel.RowStyles[1] = new RowStyle(SizeType.AutoSize);
        tablePanel.RowStyles[2] = new RowStyle(SizeType.AutoSize);
        tablePanel.ColumnStyles[0] = new ColumnStyle(SizeType.AutoSize);
        tablePanel.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 100f);
        tablePanel.ColumnStyles[2] = new ColumnStyle(SizeType.Absolute, 0f);
        tablePanel.ColumnStyles[3] = new ColumnStyle(SizeType.Absolute, 0f);
        tablePanel.ColumnStyles[4] = new ColumnStyle(SizeType.Absolute, 0f);
        tablePanel.ColumnStyles[5] = new ColumnStyle(SizeType.Absolute, 0f);
      }
      // Stored only after the layout is applied, so the early-return check compares against the
      // layout actually shown.
      orientation = orientationType;
    }


    /// <summary>
    /// Vráti preferovanou veľkosť okna.
    /// </summary>
    public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize) {
      // proposedSize is ignored. For example, with a box height of 20 the horizontal layout gives
      // 300×26, and the vertical layout gives 100×(26·3)=78.
      System.Drawing.Size Result = new System.Drawing.Size(0, 0);
      if (orientation == OrientationType.Horizontal) {
        Result.Height = numericX.Height + 6; //6 corresponds to separation
        Result.Width = 300;
      } else {
        Result.Height = (numericX.Height + 6) * 3;
        Result.Width = 100;
      }
      return Result;
    }


    /// <summary>
    /// Nastavi suradnice bodu.
    /// </summary>
    /// <param name="point">kartézske súradnice bodu v ECEF</param>
    public void SetEcefPoint(OrthoPoint point) {
      // Each write to a box can raise that box's ValueChanged. The flag prevents one outside event
      // per axis, each built from a half-updated point.
      blockEvents = true;
      numericX.Value = (decimal)point.X;
      numericY.Value = (decimal)point.Y;
      numericZ.Value = (decimal)point.Z;
      // The cache keeps the point exactly as passed, so GetEcefPoint returns full double precision
      // even though the boxes show only three decimals.
      this.ecefPoint = point;
      blockEvents = false;
    }


    /// <summary>
    /// Vrátí souřadnice zadaných hodnot.
    /// </summary>
    /// <returns>vrací souřadnice bodu v kartézkém systému ECEF</returns>
    public OrthoPoint GetEcefPoint() {
      return this.ecefPoint;
    }


    private void numericValueChanged(object sender, EventArgs e) {
      if (blockEvents) {
        return;
      }
      // This one handler serves all three boxes, so any single axis change rebuilds the whole
      // point.
      OrthoPoint oldLocation = ecefPoint;
      ecefPoint = new OrthoPoint((double)numericX.Value, (double)numericY.Value, (double)numericZ.Value);
      // An edit that leaves the value equal, by IsValueEqual, updates the cache but raises no
      // event.
      if (!ecefPoint.IsValueEqual(oldLocation)) {
        ValueChanged?.Invoke(this);
      }
    }

    /// <summary>
    /// Frees the designer's component container before the base control releases its own resources.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
      this.labelX = new System.Windows.Forms.Label();
      this.numericX = new NumericCtrl();
      this.labelY = new System.Windows.Forms.Label();
      this.numericY = new NumericCtrl();
      this.labelZ = new System.Windows.Forms.Label();
      this.numericZ = new NumericCtrl();
      tablePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericY)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericZ)).BeginInit();
      SuspendLayout();
      // 
      // tablePanel
      // 
      this.tablePanel.AutoSize = true;
      this.tablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tablePanel.ColumnCount = 7;
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
      this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tablePanel.Controls.Add(this.labelX, 0, 0);
      this.tablePanel.Controls.Add(this.numericX, 1, 0);
      this.tablePanel.Controls.Add(this.labelY, 2, 0);
      this.tablePanel.Controls.Add(this.numericY, 3, 0);
      this.tablePanel.Controls.Add(this.labelZ, 4, 0);
      this.tablePanel.Controls.Add(this.numericZ, 5, 0);
      this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tablePanel.Location = new System.Drawing.Point(0, 0);
      this.tablePanel.MinimumSize = new System.Drawing.Size(50, 0);
      this.tablePanel.Name = "tablePanel";
      this.tablePanel.RowCount = 4;
      this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tablePanel.Size = new System.Drawing.Size(300, 26);
      this.tablePanel.TabIndex = 17;
      // 
      // labelX
      // 
      this.labelX.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.labelX.AutoSize = true;
      this.labelX.Location = new System.Drawing.Point(3, 6);
      this.labelX.Name = "labelX";
      this.labelX.Size = new System.Drawing.Size(28, 13);
      this.labelX.TabIndex = 7;
      this.labelX.Text = "X(m)";
      this.labelX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericX
      // 
      this.numericX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.numericX.DecimalPlaces = 2;
      this.numericX.DoubleValue = 0D;
      this.numericX.IntValue = 0;
      this.numericX.Location = new System.Drawing.Point(37, 3);
      this.numericX.Maximum = new decimal(new int[] {
            20200000,
            0,
            0,
            0});
      this.numericX.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
      this.numericX.MinimumSize = new System.Drawing.Size(60, 0);
      this.numericX.Name = "numericX";
      this.numericX.SelectAllOnEnter = true;
      this.numericX.Size = new System.Drawing.Size(60, 20);
      this.numericX.TabIndex = 22;
      this.numericX.ValueChanged += new System.EventHandler(this.numericValueChanged);
      // 
      // labelY
      // 
      this.labelY.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.labelY.AutoSize = true;
      this.labelY.Location = new System.Drawing.Point(103, 6);
      this.labelY.Name = "labelY";
      this.labelY.Size = new System.Drawing.Size(28, 13);
      this.labelY.TabIndex = 12;
      this.labelY.Text = "Y(m)";
      this.labelY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numericY
      // 
      this.numericY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.numericY.DecimalPlaces = 2;
      this.numericY.DoubleValue = 0D;
      this.numericY.IntValue = 0;
      this.numericY.Location = new System.Drawing.Point(137, 3);
      this.numericY.MinimumSize = new System.Drawing.Size(60, 0);
      this.numericY.Name = "numericY";
      this.numericY.SelectAllOnEnter = true;
      this.numericY.Size = new System.Drawing.Size(60, 20);
      this.numericY.TabIndex = 24;
      this.numericY.ValueChanged += new System.EventHandler(this.numericValueChanged);
      // 
      // labelZ
      // 
      this.labelZ.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.labelZ.AutoSize = true;
      this.labelZ.Location = new System.Drawing.Point(203, 6);
      this.labelZ.Name = "labelZ";
      this.labelZ.Size = new System.Drawing.Size(28, 13);
      this.labelZ.TabIndex = 21;
      this.labelZ.Text = "Z(m)";
      this.labelZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // numericZ
      // 
      this.numericZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.numericZ.DecimalPlaces = 2;
      this.numericZ.DoubleValue = 0D;
      this.numericZ.IntValue = 0;
      this.numericZ.Location = new System.Drawing.Point(237, 3);
      this.numericZ.MinimumSize = new System.Drawing.Size(60, 0);
      this.numericZ.Name = "numericZ";
      this.numericZ.SelectAllOnEnter = true;
      this.numericZ.Size = new System.Drawing.Size(60, 20);
      this.numericZ.TabIndex = 25;
      this.numericZ.ValueChanged += new System.EventHandler(this.numericValueChanged);
      // 
      // EcefPosCtrl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.tablePanel);
      this.Name = "EcefPosCtrl";
      this.Size = new System.Drawing.Size(300, 26);
      tablePanel.ResumeLayout(false);
      tablePanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericY)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericZ)).EndInit();
      ResumeLayout(false);
      PerformLayout();

    }

    private System.Windows.Forms.TableLayoutPanel tablePanel;
    private System.Windows.Forms.Label labelX;
    private System.Windows.Forms.Label labelY;
    private System.Windows.Forms.Label labelZ;
    public NumericCtrl numericX;
    private NumericCtrl numericY;
    private NumericCtrl numericZ;
    #endregion

    /// <summary>Typ změny hodnoty.</summary>
    public delegate void EcefPosCtrlEventHandler(EcefPosCtrl sender);

    /// <summary> Zvolení vertikálního nebo horizontálního uspořádání.</summary>
    public enum OrientationType {
      /// <summary>Vertikální (svisle) uspořádání.</summary>
      Vertical,
      /// <summary>Horizontální (vodorovně) uspořádání.</summary>
      Horizontal
    }
  }
}
