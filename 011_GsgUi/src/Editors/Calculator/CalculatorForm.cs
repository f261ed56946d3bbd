/*
 * Builds a tabbed GNSS calculator window and links its per-system sections through a shared
 * reference time. The form lays out its controls, then hands each FieldTupleControl to a helper
 * that adds its own fields. For each GNSS, one helper converts between calendar time, week/seconds
 * or GLONASS fields, and year/day/seconds, while another shows navigation message counters and
 * fields. A starting reference time from the local clock is pushed to every GNSS pair; afterwards,
 * a "Set as reference time" action in one time helper raises RefTimePropagate and only that
 * system's pair is refreshed. Other helpers fill the geoid, frequency, Julian time and hex tabs;
 * the hex tab cuts bit fields out of a hex string and appends decoded values or a CRC to a log
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppControls.Controls;
using TalriTiaNmea.BaseTypes;
using GpstkWrapper;
using GsgUi.Common;
using WelleVia;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using TalriTiaAppUtilities.Units;

namespace GsgUi.Editors.Calculator
{
    public class CalculatorForm : FormBase
    {
        /// <summary>
        /// For each GNSS, the time helper fills the left FieldTupleControl of its tab and the
        /// navigation message helper fills the right one. The SetRefTime* methods keep the two
        /// sides of a tab in step.
        /// </summary>
        private readonly GnssTimeUiConfigurator gpsTimeUiConfigurator;
        private readonly GpsNavMessageUiConfigurator gpsNavMessageUiConfigurator;

        private readonly GnssTimeUiConfigurator bdsTimeUiConfigurator;
        private readonly BeidouNavMessageUiConfigurator bdsNavMessageUiConfigurator;

        private readonly GnssTimeUiConfigurator gloTimeUiConfigurator;
        private readonly GlonassNavMessageUiConfigurator gloNavMessageUiConfigurator;

        private readonly GnssTimeUiConfigurator qzssTimeUiConfigurator;
        private readonly QzssNavMessageUi qzssNavMessagesUi;

        private readonly GnssTimeUiConfigurator galileoTimeUiConfigurator;
        private readonly GalileoNavMessageUi galileoNavMessageUi;

        /// <summary>
        /// The geoid and distance helpers are both given geoidFieldsControl, so their fields share
        /// the geoid tab.
        /// </summary>
        private readonly GeoidUi geoidUi;
        private readonly DistanceUi distanceUi;
        private readonly FrequenciesUi frequenciesUi;
        private readonly JulianTimeUi julianTimeUi;
        private readonly HexFieldsExtractionUi hexExtractorUi;

        /// <summary>
        /// Container for components that need disposal; Dispose releases it only when it is not
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private TabControl tabControl1;
        private TabPage tabPageGpsTime;
        private TabPage tabPageBeidouTime;
        private FieldTupleControl bdsTimeFieldsControlLeft;
        private TabControl tabControl2;
        private TabPage tabPageTime;
        private TabPage tabPageGeoid;
        private FieldTupleControl geoidFieldsControl;
        private TableLayoutPanel tableLayoutPanel2;
        private FieldTupleControl gpsTimeFieldsControlRight;
        private FieldTupleControl gpsTimeFieldsControlLeft;
        private TableLayoutPanel tableLayoutPanel3;
        private FieldTupleControl bdsTimeFieldsControlRight;
        private TabPage tabPageFrequencies;
        private FieldTupleControl fieldTupleControlDopplerFrequency;
        private TabPage tabPageGlonassTime;
        private TableLayoutPanel tableLayoutPanel4;
        private FieldTupleControl gloTimeFieldsControlLeft;
        private FieldTupleControl gloTimeFieldsControlRight;
        private TabPage tabPageJulianDays;
        private FieldTupleControl fieldTupleControlJulianDays;
        private FieldTupleControl refTimeFieldsControl;
        private TabPage tabPageQzssTime;
        private TableLayoutPanel tableLayoutPanel5;
        private FieldTupleControl qzssTimeFieldsControlLeft;
        private FieldTupleControl qzssTimeFieldsControlRight;
        private TabPage tabPageHexToBin;
        private TextBox hexFieldsLogBox;
        private FieldTupleControl hexFieldsTupleControl;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel6;
        private Button buttonClearHexLog;
        private TabPage tabPageGalileoTime;
        private TableLayoutPanel tableLayoutPanel7;
        private FieldTupleControl galTimeFieldsControlLeft;
        private FieldTupleControl galTimeFieldsControlRight;
        
        public CalculatorForm() : base(true)
        {
            // Must run first, because every helper built below receives controls that it creates.
            this.InitializeComponent();
            this.Text = "GNSS Calculator";

            // These captions replace the lowercase ones that InitializeComponent assigns, so they
            // must be set after it.
            this.tabPageTime.Text = "Time";
            this.tabPageGeoid.Text = "Geoid";
            this.tabPageFrequencies.Text = "Frequencies";
            this.tabPageJulianDays.Text = "Julian days";
            this.tabPageGpsTime.Text = "GPS time";
            this.tabPageBeidouTime.Text = "Beidou time";
            this.tabPageGlonassTime.Text = "GLONASS time";
            this.tabPageQzssTime.Text = "QZSS time";
            tabPageGalileoTime.Text = "Galileo time";

            // Each helper adds its sections to the control it is given, the time helper on the
            // left column and the navigation helper on the right.
            gpsTimeUiConfigurator = new GnssTimeUiConfigurator(GnssType.Gps, this.gpsTimeFieldsControlLeft);
            gpsNavMessageUiConfigurator = new GpsNavMessageUiConfigurator(this.gpsTimeFieldsControlRight);
            
            bdsTimeUiConfigurator = new GnssTimeUiConfigurator(GnssType.Beidou, this.bdsTimeFieldsControlLeft);
            bdsNavMessageUiConfigurator = new BeidouNavMessageUiConfigurator(this.bdsTimeFieldsControlRight);
       

            gloTimeUiConfigurator = new GnssTimeUiConfigurator(GnssType.Glonass, this.gloTimeFieldsControlLeft);
            gloNavMessageUiConfigurator = new GlonassNavMessageUiConfigurator(this.gloTimeFieldsControlRight);

            qzssTimeUiConfigurator = new GnssTimeUiConfigurator(GnssType.Qzss, this.qzssTimeFieldsControlLeft);
            qzssNavMessagesUi = new QzssNavMessageUi(this.qzssTimeFieldsControlRight);

            galileoTimeUiConfigurator = new GnssTimeUiConfigurator(GnssType.Galileo, this.galTimeFieldsControlLeft);
            galileoNavMessageUi = new GalileoNavMessageUi(this.galTimeFieldsControlRight);
        
            geoidUi = new GeoidUi(geoidFieldsControl);
            distanceUi = new DistanceUi(geoidFieldsControl);

            frequenciesUi = new FrequenciesUi(fieldTupleControlDopplerFrequency);

            julianTimeUi = new JulianTimeUi(fieldTupleControlJulianDays);

            // The hex helper also gets the log box and the clear button, since it writes its
            // reports to the log and wires the button to empty it.
            hexExtractorUi = new HexFieldsExtractionUi(this.hexFieldsTupleControl, this.hexFieldsLogBox, this.buttonClearHexLog);

            // Initialization of the reference time and its propagation
            // to the time and nav message UIs of all GNSS
            DateTime now = DateTime.Now;
            now = TimeUtils.DiscardFractionalSeconds(now);
            RefTime refTime = new RefTime() { Time = now };
            // The initial fill goes through SetRefTimeToAll, so every GNSS tab, on both its time
            // side and its navigation message side, starts from the same instant.
            SetRefTimeToAll(refTime);


            // Handlers are attached only after the initial fill, so any RefTimePropagate raised
            // while filling reaches no handler. Each time helper is wired to its own GNSS setter
            // only: choosing a reference time on the GPS tab refreshes the GPS pair and leaves the
            // other tabs at their previous time.
            gpsTimeUiConfigurator.RefTimePropagate += this.SetRefTimeGps;
            bdsTimeUiConfigurator.RefTimePropagate += this.SetRefTimeBds;
            gloTimeUiConfigurator.RefTimePropagate += this.SetRefTimeGlonass;
            qzssTimeUiConfigurator.RefTimePropagate += this.SetRefTimeQzss;
            galileoTimeUiConfigurator.RefTimePropagate += this.SetRefTimeGal;
        }

        /// <summary>
        /// Used once at startup; this is the only path that updates all five GNSS pairs together.
        /// </summary>
        private void SetRefTimeToAll(RefTime refTime)
        {
            this.SetRefTimeGps(refTime);
            this.SetRefTimeBds(refTime);
            this.SetRefTimeGlonass(refTime);
            this.SetRefTimeQzss(refTime);
            this.SetRefTimeGal(refTime);
        }

        /// <summary>
        /// Updates the time helper before the navigation message helper, and both receive the same
        /// RefTime object. The BDS, GLONASS, QZSS and Galileo setters below follow the same
        /// pattern.
        /// </summary>
        private void SetRefTimeGps(RefTime refTime)
        {
            this.gpsTimeUiConfigurator.SetRefTime(refTime);
            this.gpsNavMessageUiConfigurator.SetRefTime(refTime);
        }

        private void SetRefTimeBds(RefTime refTime)
        {
            this.bdsTimeUiConfigurator.SetRefTime(refTime);
            this.bdsNavMessageUiConfigurator.SetRefTime(refTime);
        }

        private void SetRefTimeGlonass(RefTime refTime)
        {
            this.gloTimeUiConfigurator.SetRefTime(refTime);
            this.gloNavMessageUiConfigurator.SetRefTime(refTime);
        }

        private void SetRefTimeQzss(RefTime refTime)
        {
            this.qzssTimeUiConfigurator.SetRefTime(refTime);
            this.qzssNavMessagesUi.SetRefTime(refTime);
        }

        private void SetRefTimeGal(RefTime refTime)
        {
            this.galileoTimeUiConfigurator.SetRefTime(refTime);
            this.galileoNavMessageUi.SetRefTime(refTime);
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer tabControl2 holds the Time, Geoid, Frequencies, Julian and hex pages. The Time
        /// page holds a two-column table with refTimeFieldsControl on the left and tabControl1 on
        /// the right; each of tabControl1's five pages contains a three-column table with a
        /// 20-pixel spacer between its left and right FieldTupleControls. The hex page is split
        /// into the fields control and a table with the log box above the clear button. Layout is
        /// suspended on every container while properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculatorForm));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tabControl1 = new TabControl();
            this.tabPageGpsTime = new TabPage();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.gpsTimeFieldsControlRight = new FieldTupleControl();
            this.gpsTimeFieldsControlLeft = new FieldTupleControl();
            this.tabPageBeidouTime = new TabPage();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.bdsTimeFieldsControlLeft = new FieldTupleControl();
            this.bdsTimeFieldsControlRight = new FieldTupleControl();
            this.tabPageGlonassTime = new TabPage();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.gloTimeFieldsControlLeft = new FieldTupleControl();
            this.gloTimeFieldsControlRight = new FieldTupleControl();
            this.tabPageQzssTime = new TabPage();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.qzssTimeFieldsControlLeft = new FieldTupleControl();
            this.qzssTimeFieldsControlRight = new FieldTupleControl();
            this.tabPageGalileoTime = new TabPage();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.galTimeFieldsControlLeft = new FieldTupleControl();
            this.galTimeFieldsControlRight = new FieldTupleControl();
            this.refTimeFieldsControl = new FieldTupleControl();
            this.tabControl2 = new TabControl();
            this.tabPageTime = new TabPage();
            this.tabPageGeoid = new TabPage();
            this.geoidFieldsControl = new FieldTupleControl();
            this.tabPageFrequencies = new TabPage();
            this.fieldTupleControlDopplerFrequency = new FieldTupleControl();
            this.tabPageJulianDays = new TabPage();
            this.fieldTupleControlJulianDays = new FieldTupleControl();
            this.tabPageHexToBin = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.hexFieldsTupleControl = new FieldTupleControl();
            this.hexFieldsLogBox = new TextBox();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.buttonClearHexLog = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageGpsTime.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabPageBeidouTime.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tabPageGlonassTime.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tabPageQzssTime.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tabPageGalileoTime.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPageTime.SuspendLayout();
            this.tabPageGeoid.SuspendLayout();
            this.tabPageFrequencies.SuspendLayout();
            this.tabPageJulianDays.SuspendLayout();
            this.tabPageHexToBin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.refTimeFieldsControl, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(678, 486);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageGpsTime);
            this.tabControl1.Controls.Add(this.tabPageBeidouTime);
            this.tabControl1.Controls.Add(this.tabPageGlonassTime);
            this.tabControl1.Controls.Add(this.tabPageQzssTime);
            this.tabControl1.Controls.Add(this.tabPageGalileoTime);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new Point(9, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(666, 480);
            this.tabControl1.TabIndex = 13;
            // 
            // tabPageGpsTime
            // 
            this.tabPageGpsTime.AutoScroll = true;
            this.tabPageGpsTime.Controls.Add(this.tableLayoutPanel2);
            this.tabPageGpsTime.Location = new Point(4, 25);
            this.tabPageGpsTime.Name = "tabPageGpsTime";
            this.tabPageGpsTime.Size = new Size(658, 451);
            this.tabPageGpsTime.TabIndex = 0;
            this.tabPageGpsTime.Text = "gps time";
            this.tabPageGpsTime.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.gpsTimeFieldsControlRight, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.gpsTimeFieldsControlLeft, 0, 0);
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(214, 89);
            this.tableLayoutPanel2.TabIndex = 13;
            // 
            // gpsTimeFieldsControlRight
            // 
            this.gpsTimeFieldsControlRight.AutoSize = true;
            this.gpsTimeFieldsControlRight.EmbeddedScrollsEnabled = false;
            this.gpsTimeFieldsControlRight.Location = new Point(49, 3);
            this.gpsTimeFieldsControlRight.MinimumSize = new Size(20, 20);
            this.gpsTimeFieldsControlRight.Name = "gpsTimeFieldsControlRight";
            this.gpsTimeFieldsControlRight.Size = new Size(20, 20);
            this.gpsTimeFieldsControlRight.TabIndex = 13;
            // 
            // gpsTimeFieldsControlLeft
            // 
            this.gpsTimeFieldsControlLeft.AutoSize = true;
            this.gpsTimeFieldsControlLeft.EmbeddedScrollsEnabled = false;
            this.gpsTimeFieldsControlLeft.Location = new Point(3, 3);
            this.gpsTimeFieldsControlLeft.MinimumSize = new Size(20, 20);
            this.gpsTimeFieldsControlLeft.Name = "gpsTimeFieldsControlLeft";
            this.gpsTimeFieldsControlLeft.Size = new Size(20, 20);
            this.gpsTimeFieldsControlLeft.TabIndex = 12;
            // 
            // tabPageBeidouTime
            // 
            this.tabPageBeidouTime.AutoScroll = true;
            this.tabPageBeidouTime.Controls.Add(this.tableLayoutPanel3);
            this.tabPageBeidouTime.Location = new Point(4, 25);
            this.tabPageBeidouTime.Name = "tabPageBeidouTime";
            this.tabPageBeidouTime.Size = new Size(640, 424);
            this.tabPageBeidouTime.TabIndex = 1;
            this.tabPageBeidouTime.Text = "beidou time";
            this.tabPageBeidouTime.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.bdsTimeFieldsControlLeft, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.bdsTimeFieldsControlRight, 2, 0);
            this.tableLayoutPanel3.Location = new Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(141, 46);
            this.tableLayoutPanel3.TabIndex = 12;
            // 
            // bdsTimeFieldsControlLeft
            // 
            this.bdsTimeFieldsControlLeft.AutoSize = true;
            this.bdsTimeFieldsControlLeft.EmbeddedScrollsEnabled = false;
            this.bdsTimeFieldsControlLeft.Location = new Point(3, 3);
            this.bdsTimeFieldsControlLeft.Name = "bdsTimeFieldsControlLeft";
            this.bdsTimeFieldsControlLeft.Size = new Size(0, 0);
            this.bdsTimeFieldsControlLeft.TabIndex = 11;
            // 
            // bdsTimeFieldsControlRight
            // 
            this.bdsTimeFieldsControlRight.AutoSize = true;
            this.bdsTimeFieldsControlRight.EmbeddedScrollsEnabled = false;
            this.bdsTimeFieldsControlRight.Location = new Point(29, 3);
            this.bdsTimeFieldsControlRight.Name = "bdsTimeFieldsControlRight";
            this.bdsTimeFieldsControlRight.Size = new Size(0, 0);
            this.bdsTimeFieldsControlRight.TabIndex = 12;
            // 
            // tabPageGlonassTime
            // 
            this.tabPageGlonassTime.AutoScroll = true;
            this.tabPageGlonassTime.Controls.Add(this.tableLayoutPanel4);
            this.tabPageGlonassTime.Location = new Point(4, 25);
            this.tabPageGlonassTime.Name = "tabPageGlonassTime";
            this.tabPageGlonassTime.Padding = new Padding(3);
            this.tabPageGlonassTime.Size = new Size(640, 424);
            this.tabPageGlonassTime.TabIndex = 2;
            this.tabPageGlonassTime.Text = "glonass time";
            this.tabPageGlonassTime.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.gloTimeFieldsControlLeft, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.gloTimeFieldsControlRight, 2, 0);
            this.tableLayoutPanel4.Location = new Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new Size(141, 46);
            this.tableLayoutPanel4.TabIndex = 13;
            // 
            // gloTimeFieldsControlLeft
            // 
            this.gloTimeFieldsControlLeft.AutoSize = true;
            this.gloTimeFieldsControlLeft.EmbeddedScrollsEnabled = false;
            this.gloTimeFieldsControlLeft.Location = new Point(3, 3);
            this.gloTimeFieldsControlLeft.Name = "gloTimeFieldsControlLeft";
            this.gloTimeFieldsControlLeft.Size = new Size(0, 0);
            this.gloTimeFieldsControlLeft.TabIndex = 11;
            // 
            // gloTimeFieldsControlRight
            // 
            this.gloTimeFieldsControlRight.AutoSize = true;
            this.gloTimeFieldsControlRight.EmbeddedScrollsEnabled = false;
            this.gloTimeFieldsControlRight.Location = new Point(29, 3);
            this.gloTimeFieldsControlRight.Name = "gloTimeFieldsControlRight";
            this.gloTimeFieldsControlRight.Size = new Size(0, 0);
            this.gloTimeFieldsControlRight.TabIndex = 12;
            // 
            // tabPageQzssTime
            // 
            this.tabPageQzssTime.AutoScroll = true;
            this.tabPageQzssTime.Controls.Add(this.tableLayoutPanel5);
            this.tabPageQzssTime.Location = new Point(4, 25);
            this.tabPageQzssTime.Name = "tabPageQzssTime";
            this.tabPageQzssTime.Padding = new Padding(3);
            this.tabPageQzssTime.Size = new Size(640, 424);
            this.tabPageQzssTime.TabIndex = 3;
            this.tabPageQzssTime.Text = "qzss time";
            this.tabPageQzssTime.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.qzssTimeFieldsControlLeft, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.qzssTimeFieldsControlRight, 2, 0);
            this.tableLayoutPanel5.Location = new Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new Size(141, 46);
            this.tableLayoutPanel5.TabIndex = 14;
            // 
            // qzssTimeFieldsControlLeft
            // 
            this.qzssTimeFieldsControlLeft.AutoSize = true;
            this.qzssTimeFieldsControlLeft.EmbeddedScrollsEnabled = false;
            this.qzssTimeFieldsControlLeft.Location = new Point(3, 3);
            this.qzssTimeFieldsControlLeft.Name = "qzssTimeFieldsControlLeft";
            this.qzssTimeFieldsControlLeft.Size = new Size(0, 0);
            this.qzssTimeFieldsControlLeft.TabIndex = 11;
            // 
            // qzssTimeFieldsControlRight
            // 
            this.qzssTimeFieldsControlRight.AutoSize = true;
            this.qzssTimeFieldsControlRight.EmbeddedScrollsEnabled = false;
            this.qzssTimeFieldsControlRight.Location = new Point(29, 3);
            this.qzssTimeFieldsControlRight.Name = "qzssTimeFieldsControlRight";
            this.qzssTimeFieldsControlRight.Size = new Size(0, 0);
            this.qzssTimeFieldsControlRight.TabIndex = 12;
            // 
            // tabPageGalileoTime
            // 
            this.tabPageGalileoTime.AutoScroll = true;
            this.tabPageGalileoTime.Controls.Add(this.tableLayoutPanel6);
            this.tabPageGalileoTime.Location = new Point(4, 25);
            this.tabPageGalileoTime.Name = "tabPageGalileoTime";
            this.tabPageGalileoTime.Padding = new Padding(3);
            this.tabPageGalileoTime.Size = new Size(640, 424);
            this.tabPageGalileoTime.TabIndex = 4;
            this.tabPageGalileoTime.Text = "galileo time";
            this.tabPageGalileoTime.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.galTimeFieldsControlLeft, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.galTimeFieldsControlRight, 2, 0);
            this.tableLayoutPanel6.Location = new Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new Size(141, 46);
            this.tableLayoutPanel6.TabIndex = 15;
            // 
            // galTimeFieldsControlLeft
            // 
            this.galTimeFieldsControlLeft.AutoSize = true;
            this.galTimeFieldsControlLeft.EmbeddedScrollsEnabled = false;
            this.galTimeFieldsControlLeft.Location = new Point(3, 3);
            this.galTimeFieldsControlLeft.Name = "galTimeFieldsControlLeft";
            this.galTimeFieldsControlLeft.Size = new Size(0, 0);
            this.galTimeFieldsControlLeft.TabIndex = 11;
            // 
            // galTimeFieldsControlRight
            // 
            this.galTimeFieldsControlRight.AutoSize = true;
            this.galTimeFieldsControlRight.EmbeddedScrollsEnabled = false;
            this.galTimeFieldsControlRight.Location = new Point(29, 3);
            this.galTimeFieldsControlRight.Name = "galTimeFieldsControlRight";
            this.galTimeFieldsControlRight.Size = new Size(0, 0);
            this.galTimeFieldsControlRight.TabIndex = 12;
            // 
            // refTimeFieldsControl
            // 
            this.refTimeFieldsControl.AutoSize = true;
            this.refTimeFieldsControl.Dock = DockStyle.Fill;
            this.refTimeFieldsControl.EmbeddedScrollsEnabled = false;
            this.refTimeFieldsControl.Location = new Point(3, 3);
            this.refTimeFieldsControl.Name = "refTimeFieldsControl";
            this.refTimeFieldsControl.Size = new Size(1, 480);
            this.refTimeFieldsControl.TabIndex = 14;
            // 
            // tabControl2
            // 
            this.tabControl2.Appearance = TabAppearance.FlatButtons;
            this.tabControl2.Controls.Add(this.tabPageTime);
            this.tabControl2.Controls.Add(this.tabPageGeoid);
            this.tabControl2.Controls.Add(this.tabPageFrequencies);
            this.tabControl2.Controls.Add(this.tabPageJulianDays);
            this.tabControl2.Controls.Add(this.tabPageHexToBin);
            this.tabControl2.Dock = DockStyle.Fill;
            this.tabControl2.Location = new Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(692, 521);
            this.tabControl2.TabIndex = 8;
            // 
            // tabPageTime
            // 
            this.tabPageTime.AutoScroll = true;
            this.tabPageTime.Controls.Add(this.tableLayoutPanel1);
            this.tabPageTime.Location = new Point(4, 25);
            this.tabPageTime.Name = "tabPageTime";
            this.tabPageTime.Padding = new Padding(3);
            this.tabPageTime.Size = new Size(684, 492);
            this.tabPageTime.TabIndex = 0;
            this.tabPageTime.Text = "time";
            this.tabPageTime.UseVisualStyleBackColor = true;
            // 
            // tabPageGeoid
            // 
            this.tabPageGeoid.AutoScroll = true;
            this.tabPageGeoid.Controls.Add(this.geoidFieldsControl);
            this.tabPageGeoid.Location = new Point(4, 25);
            this.tabPageGeoid.Name = "tabPageGeoid";
            this.tabPageGeoid.Padding = new Padding(3);
            this.tabPageGeoid.Size = new Size(666, 465);
            this.tabPageGeoid.TabIndex = 1;
            this.tabPageGeoid.Text = "geoid height";
            this.tabPageGeoid.UseVisualStyleBackColor = true;
            // 
            // geoidFieldsControl
            // 
            this.geoidFieldsControl.AutoSize = true;
            this.geoidFieldsControl.EmbeddedScrollsEnabled = false;
            this.geoidFieldsControl.Location = new Point(6, 6);
            this.geoidFieldsControl.Name = "geoidFieldsControl";
            this.geoidFieldsControl.Size = new Size(332, 136);
            this.geoidFieldsControl.TabIndex = 11;
            // 
            // tabPageFrequencies
            // 
            this.tabPageFrequencies.Controls.Add(this.fieldTupleControlDopplerFrequency);
            this.tabPageFrequencies.Location = new Point(4, 25);
            this.tabPageFrequencies.Name = "tabPageFrequencies";
            this.tabPageFrequencies.Padding = new Padding(3);
            this.tabPageFrequencies.Size = new Size(666, 465);
            this.tabPageFrequencies.TabIndex = 2;
            this.tabPageFrequencies.Text = "frequencies";
            this.tabPageFrequencies.UseVisualStyleBackColor = true;
            // 
            // fieldTupleControlDopplerFrequency
            // 
            this.fieldTupleControlDopplerFrequency.AutoSize = true;
            this.fieldTupleControlDopplerFrequency.EmbeddedScrollsEnabled = false;
            this.fieldTupleControlDopplerFrequency.Location = new Point(3, 3);
            this.fieldTupleControlDopplerFrequency.Name = "fieldTupleControlDopplerFrequency";
            this.fieldTupleControlDopplerFrequency.Size = new Size(332, 136);
            this.fieldTupleControlDopplerFrequency.TabIndex = 12;
            // 
            // tabPageJulianDays
            // 
            this.tabPageJulianDays.Controls.Add(this.fieldTupleControlJulianDays);
            this.tabPageJulianDays.Location = new Point(4, 25);
            this.tabPageJulianDays.Name = "tabPageJulianDays";
            this.tabPageJulianDays.Padding = new Padding(3);
            this.tabPageJulianDays.Size = new Size(666, 465);
            this.tabPageJulianDays.TabIndex = 3;
            this.tabPageJulianDays.Text = "Julian Time";
            this.tabPageJulianDays.UseVisualStyleBackColor = true;
            // 
            // fieldTupleControlJulianDays
            // 
            this.fieldTupleControlJulianDays.AutoSize = true;
            this.fieldTupleControlJulianDays.EmbeddedScrollsEnabled = false;
            this.fieldTupleControlJulianDays.Location = new Point(3, 3);
            this.fieldTupleControlJulianDays.Name = "fieldTupleControlJulianDays";
            this.fieldTupleControlJulianDays.Size = new Size(332, 136);
            this.fieldTupleControlJulianDays.TabIndex = 13;
            // 
            // tabPageHexToBin
            // 
            this.tabPageHexToBin.Controls.Add(this.splitContainer1);
            this.tabPageHexToBin.Location = new Point(4, 25);
            this.tabPageHexToBin.Name = "tabPageHexToBin";
            this.tabPageHexToBin.Padding = new Padding(3);
            this.tabPageHexToBin.Size = new Size(700, 483);
            this.tabPageHexToBin.TabIndex = 4;
            this.tabPageHexToBin.Text = "hex to bin";
            this.tabPageHexToBin.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.hexFieldsTupleControl);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel7);
            this.splitContainer1.Size = new Size(694, 477);
            this.splitContainer1.SplitterDistance = 346;
            this.splitContainer1.TabIndex = 1;
            // 
            // hexFieldsTupleControl
            // 
            this.hexFieldsTupleControl.AutoSize = true;
            this.hexFieldsTupleControl.Dock = DockStyle.Fill;
            this.hexFieldsTupleControl.EmbeddedScrollsEnabled = false;
            this.hexFieldsTupleControl.Location = new Point(0, 0);
            this.hexFieldsTupleControl.MinimumSize = new Size(20, 20);
            this.hexFieldsTupleControl.Name = "hexFieldsTupleControl";
            this.hexFieldsTupleControl.Size = new Size(346, 477);
            this.hexFieldsTupleControl.TabIndex = 13;
            // 
            // hexFieldsLogBox
            // 
            this.hexFieldsLogBox.Dock = DockStyle.Fill;
            this.hexFieldsLogBox.Location = new Point(3, 3);
            this.hexFieldsLogBox.Multiline = true;
            this.hexFieldsLogBox.Name = "hexFieldsLogBox";
            this.hexFieldsLogBox.Size = new Size(338, 422);
            this.hexFieldsLogBox.TabIndex = 0;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.hexFieldsLogBox, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.buttonClearHexLog, 0, 1);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 93.85965F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 6.140351F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Size = new Size(344, 477);
            this.tableLayoutPanel7.TabIndex = 1;
            // 
            // buttonClearHexLog
            // 
            this.buttonClearHexLog.Location = new Point(3, 431);
            this.buttonClearHexLog.Name = "buttonClear";
            this.buttonClearHexLog.Size = new Size(75, 22);
            this.buttonClearHexLog.TabIndex = 1;
            this.buttonClearHexLog.Text = "buttonClear";
            this.buttonClearHexLog.UseVisualStyleBackColor = true;
            // 
            // CalculatorForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(692, 521);
            this.Controls.Add(this.tabControl2);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CalculatorForm";
            this.Text = "CalculatorForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGpsTime.ResumeLayout(false);
            this.tabPageGpsTime.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabPageBeidouTime.ResumeLayout(false);
            this.tabPageBeidouTime.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tabPageGlonassTime.ResumeLayout(false);
            this.tabPageGlonassTime.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tabPageQzssTime.ResumeLayout(false);
            this.tabPageQzssTime.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tabPageGalileoTime.ResumeLayout(false);
            this.tabPageGalileoTime.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPageTime.ResumeLayout(false);
            this.tabPageGeoid.ResumeLayout(false);
            this.tabPageGeoid.PerformLayout();
            this.tabPageFrequencies.ResumeLayout(false);
            this.tabPageFrequencies.PerformLayout();
            this.tabPageJulianDays.ResumeLayout(false);
            this.tabPageJulianDays.PerformLayout();
            this.tabPageHexToBin.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds the time-conversion sections for one GNSS to a FieldTupleControl. The calendar date
        /// and time come first, then week-and-seconds fields for every system except GLONASS, or
        /// GLONASS time fields for GLONASS, then year, day of year and seconds of day. Each
        /// section's set-as-reference action ends in OnSetAsRefTime, which raises RefTimePropagate.
        /// </summary>
        private class GnssTimeUiConfigurator
        {
            /// <summary>
            /// Shared caption for every set-as-reference button this helper creates.
            /// </summary>
            private const string setAsRefTimeLabel = "Set as reference time";

            private readonly CivilTime civilTime;
            private readonly WeekSecondUi weekSecondUi;
            private readonly Yds yds;
            /// <summary>
            /// The constructor sets exactly one of weekSecondUi and gloTimeUi, depending on whether
            /// gnssType is GLONASS; SetRefTime checks both for null.
            /// </summary>
            private readonly GlonassTimeUi gloTimeUi;
            private readonly GnssType gnssType;
            
            public GnssTimeUiConfigurator(GnssType gnssType, FieldTupleControl fieldTupleControl)
            {
                this.gnssType = gnssType;

                fieldTupleControl.AddTitle("Calendar date and time:");
                // The calendar section is created first, and its RefTimePropagate is forwarded to
                // this helper's own event.
                civilTime = CreateCivilTimeControls(fieldTupleControl);
                
                if (gnssType != GnssType.Glonass)
                {
                    // One context menu, attached to the week title, carries the week edit modes.
                    // For Beidou, a second EditModeMenuLogic adds the seconds edit modes to the
                    // same menu.
                    ContextMenuStrip menu = new ContextMenuStrip();
                    EditModeMenuLogic<WeekEditMode> menuLogic = new EditModeMenuLogic<WeekEditMode>(menu);
                    menuLogic.AddEditMode(WeekEditMode.Full, "Edit full week and seconds");
                    menuLogic.AddEditMode(WeekEditMode.Mod, "Edit mod week and seconds");

                    fieldTupleControl.AddTitle("Week and seconds of week:", menu);

                    // Only Beidou gets the hour-of-week and seconds-of-hour boxes and the seconds
                    // edit modes; GPS, QZSS and Galileo use the plain week layout.
                    if (gnssType == GnssType.Beidou)
                    {
                        this.weekSecondUi = CreateFullWeekControls(fieldTupleControl, true);
                        EditModeMenuLogic<SecondsEditMode> secondsMenuLogic = new EditModeMenuLogic<SecondsEditMode>(menu);
                        secondsMenuLogic.AddEditMode(SecondsEditMode.SecondsOfWeek, "Edit seconds of week");
                        secondsMenuLogic.AddEditMode(SecondsEditMode.HourOfWeekSecondOfHour, "Edit hour of week and seconds of hour");

                        secondsMenuLogic.EditModeChanged += this.weekSecondUi.SetSecondsEditMode;
                    }
                    else
                    {
                        this.weekSecondUi = CreateFullWeekControls(fieldTupleControl, false);
                    }

                    // Attached after the branch so both week layouts receive week edit mode
                    // changes.
                    menuLogic.EditModeChanged += this.weekSecondUi.SetEditMode;
                }
                else
                {
                    fieldTupleControl.AddTitle("Glonass time fields:");
                    this.gloTimeUi = new GlonassTimeUi(fieldTupleControl);
                }

                fieldTupleControl.AddTitle("Year, day and seconds of day:");

                // The year/day/seconds section is built for every GNSS, GLONASS included.
                yds = new Yds();
                yds.Year = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Year", false);
                yds.Doy = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Day of the year", false);
                yds.Sod = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Seconds of the day", false);
                yds.SetAsRefButton = new Button();
                yds.SetAsRefButton.Text = setAsRefTimeLabel;
                fieldTupleControl.AddControl(null, yds.SetAsRefButton);

                // Reads the three boxes and builds the reference time through TimeDecomposition
                // for this GNSS. Parsing runs before the try block, so only TimeCalculationError
                // is reported through MsgBox. A failure from int.Parse or from the seconds parser
                // leaves the handler as an exception.
                yds.SetAsRefButton.Click += (o, e) =>
                {
                    int year = int.Parse(yds.Year.Text);
                    int doy = int.Parse(yds.Doy.Text);
                    double sod = TalriTiaAppUtilities.Converters.DblConverter.ParseThrowable(yds.Sod.Text);
             
                    try
                    {
                        TimeDecomposition td = new TimeDecomposition(gnssType, year, doy, sod);
                        RefTime refTime = new RefTime() { Time = td.Time };
                        this.OnSetAsRefTime(refTime);
                    }
                    catch (TimeCalculationError ex)
                    {
                        MsgBox.Error(ex, String.Format("Entered date/time is not representable for current GNSS " +
                            "(Year: {0}, day of year: {1}, Seconds of day: {2}; GNSS: {3})", year, doy, sod, gnssType));
                    }
                };
            }

            /// <summary>
            /// Pushes the reference time into every section this helper built. The calendar and
            /// week or GLONASS sections update themselves. The year/day/seconds boxes are filled
            /// here: the year comes from refTime.Time, and the day of year and seconds of day come
            /// from a TimeDecomposition for gnssType. If that decomposition throws
            /// TimeCalculationError, the three boxes are marked through
            /// Utils.SetTimeNotAvailableInControls.
            /// </summary>
            public void SetRefTime(RefTime refTime)
            {
                civilTime.SetRefTime(refTime);

                if (weekSecondUi != null)
                {
                    weekSecondUi.SetRefTime(refTime);
                }

                if (gloTimeUi != null)
                {
                    gloTimeUi.SetRefTime(refTime);
                }

                try
                {
                    TimeDecomposition td = new TimeDecomposition(gnssType, refTime.Time);
                    yds.Year.Text = (refTime.Time.Year).ToString();
                    yds.Doy.Text = (td.Doy).ToString();
                    yds.Sod.Text = (td.Sod).ToString();
                }
                catch (TimeCalculationError)
                {
                    Utils.SetTimeNotAvailableInControls(yds.Year, yds.Doy, yds.Sod);
                }
            }
            
            /// <summary>
            /// Forwards the calendar section's RefTimePropagate to this helper's event, so setting
            /// a time there propagates the same way as the other buttons.
            /// </summary>
            private CivilTime CreateCivilTimeControls(FieldTupleControl fieldTupleControl)
            {
                CivilTime civilTime = new CivilTime(fieldTupleControl);
                civilTime.RefTimePropagate += this.OnSetAsRefTime;
                return civilTime;
            }

            /// <summary>
            /// Adds the week section's boxes in this order: years range, full week, week mod 1024,
            /// week mod 256 (GPS only), day of week and seconds of week. When withHowSoh is set,
            /// hours of the week and seconds of the hour follow. The set-as-reference button is
            /// added after all the boxes and is handed to WeekSecondUi, whose RefTimePropagate is
            /// forwarded to OnSetAsRefTime.
            /// </summary>
            private WeekSecondUi CreateFullWeekControls(FieldTupleControl fieldTupleControl, bool withHowSoh = false)
            {
                ComboBox yearsRangeCombo = fieldTupleControl.AddComboBox<ComboBoxWithHighlight>("Years range");
                TextBox weekFullTextEdit = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Week (full)", false);
                TextBox weekMod1024TextEdit = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Week (mod 1024)", false);
                // Left null for systems other than GPS; WeekSecondUi receives it either way.
                TextBox weekMod256TextEdit = null;
                if (this.gnssType == GnssType.Gps)
                {
                    weekMod256TextEdit = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Week (mod 256)", true);
                }
                TextBox dayOfWeekTextEdit = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Day of week", true);
                TextBox secondOfWeekTextEdit = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Seconds of week", false);
                Button setAsRefButton = new Button();
                setAsRefButton.Text = setAsRefTimeLabel;

                WeekSecondUi weekSecondUi;
                if (withHowSoh)
                {
                    TextBox hourOfWeek = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Hours of the week", false);
                    TextBox secondOfHour = fieldTupleControl.AddTextBox<TextBoxWithHighlight>("Seconds of the hour", false);
                    weekSecondUi = new WeekSecondUi(this.gnssType,
                        yearsRangeCombo, weekFullTextEdit, weekMod1024TextEdit, weekMod256TextEdit, dayOfWeekTextEdit, secondOfWeekTextEdit,
                        hourOfWeek, secondOfHour, setAsRefButton);
                }
                else
                {
                    weekSecondUi = new WeekSecondUi(this.gnssType,
                        yearsRangeCombo, weekFullTextEdit, weekMod1024TextEdit, weekMod256TextEdit, dayOfWeekTextEdit, secondOfWeekTextEdit, setAsRefButton);
                }

                fieldTupleControl.AddControl(null, setAsRefButton);

                weekSecondUi.RefTimePropagate += this.OnSetAsRefTime;
                return weekSecondUi;
            }
            
            /// <summary>
            /// Groups the year/day/seconds boxes and their button so that the click handler and
            /// SetRefTime share them.
            /// </summary>
            private class Yds
            {
                public TextBox Year;
                public TextBox Doy;
                public TextBox Sod;
                public Button SetAsRefButton;
            }

            public event Action<RefTime> RefTimePropagate;

            /// <summary>
            /// The null check covers the case of no subscriber; in this form, CalculatorForm
            /// subscribes to each instance.
            /// </summary>
            protected void OnSetAsRefTime(RefTime refTime)
            {
                if (RefTimePropagate != null)
                    RefTimePropagate(refTime);
            }
        }

        /// <summary>
        /// Fills the GPS right-hand column with time counters and LNAV message fields. SetRefTime
        /// gives the counters only the DateTime and gives the LNAV controls the whole RefTime.
        /// </summary>
        private class GpsNavMessageUiConfigurator
        {
            private readonly GpsTimeCountersUi gpsLnavTimeCounters;
            private readonly GpsLikeNavMessageInfoControls gpsLnav;
            
            public GpsNavMessageUiConfigurator(FieldTupleControl fieldTupleControl)
            {
                fieldTupleControl.AddTitle("GPS time counters");
                gpsLnavTimeCounters = new GpsTimeCountersUi(fieldTupleControl);

                fieldTupleControl.AddTitle("GPS LNAV message");
                gpsLnav = new GpsLikeNavMessageInfoControls(fieldTupleControl, GnssType.Gps, GpsLnavMessageParams.Instance);
            }

            public void SetRefTime(RefTime refTime)
            {
                gpsLnavTimeCounters.SetRefTime(refTime.Time);
                gpsLnav.SetRefTime(refTime);
            }
        }

        /// <summary>
        /// Beidou navigation side: time counters, then D1 and D2 message fields. bdsD2 is declared
        /// as GpsLikeNavMessageInfoControls but holds a Beidou2D2NavMessageInfoControls, so
        /// SetRefTime updates D1 and D2 the same way.
        /// </summary>
        private class BeidouNavMessageUiConfigurator
        {
            private readonly GpsLikeNavMessageInfoControls bdsD1;
            private readonly GpsLikeNavMessageInfoControls bdsD2;
            private readonly BeidouTimeCountersUi bdsTimeCounters;
                      
            public BeidouNavMessageUiConfigurator(FieldTupleControl fieldTupleControl)
            {
                fieldTupleControl.AddTitle("Beidou time counters");
                bdsTimeCounters = new BeidouTimeCountersUi(fieldTupleControl);

                fieldTupleControl.AddTitle("Beidou D1 message");
                bdsD1 = new GpsLikeNavMessageInfoControls(fieldTupleControl, GnssType.Beidou, BdsD1MessageParams.Instance);

                fieldTupleControl.AddTitle("Beidou D2 message");
                bdsD2 = new Beidou2D2NavMessageInfoControls(fieldTupleControl, BdsD2MessageParams.Instance);
            }

            public void SetRefTime(RefTime refTime)
            {
                bdsTimeCounters.SetRefTime(refTime.Time);
                bdsD1.SetRefTime(refTime);
                bdsD2.SetRefTime(refTime);
            }
        }

        /// <summary>
        /// The GLONASS navigation side has a single L1OF message section.
        /// </summary>
        private class GlonassNavMessageUiConfigurator
        {
            private readonly GlonassNavMessageInfoControls glonass;

            public GlonassNavMessageUiConfigurator(FieldTupleControl ctrl)
            {
                ctrl.AddTitle("Glonass L1OF message");
                glonass = new GlonassNavMessageInfoControls(ctrl, GlonassMessageParams.Instance);
            }

            public void SetRefTime(RefTime refTime)
            {
                glonass.SetRefTime(refTime);
            }
        }

        /// <summary>
        /// QZSS navigation side: LNAV message fields followed by the subframe 4 and 5 message
        /// fields. SetRefTime gives the subframe messages only refTime.Time.
        /// </summary>
        private class QzssNavMessageUi
        {
            private readonly GpsLikeNavMessageInfoControls qzssLnav;
            private readonly QzssMessagesUi qzssMessagesUi;

            public QzssNavMessageUi(FieldTupleControl ctrl)
            {
                ctrl.AddTitle("QZSS LNAV message");
                qzssLnav = new GpsLikeNavMessageInfoControls(ctrl, GnssType.Qzss, QzssLnavMessageParams.Instance);

                ctrl.AddTitle("Messages of subframe 4 && 5");
                qzssMessagesUi = new QzssMessagesUi(ctrl);
            }

            public void SetRefTime(RefTime refTime)
            {
                this.qzssLnav.SetRefTime(refTime);
                this.qzssMessagesUi.SetRefTime(refTime.Time);
            }
        }

        /// <summary>
        /// Galileo navigation side: time counters and three message sections, INAV on E1 and E5b
        /// and FNAV on E5a, each with its own params adapter instance.
        /// </summary>
        private class GalileoNavMessageUi
        {
            private readonly GalileoTimeCountersUi galTimeCounters;
            private readonly GalileoINavMessageInfoContols galInavE1;
            private readonly GalileoINavMessageInfoContols galInavE5b;
            private readonly GalileoFNavMessageInfoContols galFNavE5a;


            public GalileoNavMessageUi(FieldTupleControl ctrl)
            {
                ctrl.AddTitle("Galileo time counters");
                this.galTimeCounters = new GalileoTimeCountersUi(ctrl);

                ctrl.AddTitle("Galileo INAV E1");
                this.galInavE1 = new GalileoINavMessageInfoContols(ctrl, GalileoMessageParamsAdapter.InstanceE1);

                ctrl.AddTitle("Galileo INAV E5b");
                this.galInavE5b = new GalileoINavMessageInfoContols(ctrl, GalileoMessageParamsAdapter.InstanceE5b);

                ctrl.AddTitle("Galileo FNAV E5a");
                this.galFNavE5a = new GalileoFNavMessageInfoContols(ctrl, GalileoMessageParamsAdapter.InstanceE5a);
            }

            /// <summary>
            /// The counters take the DateTime and the message sections take the whole RefTime, in
            /// the same order as they appear on screen.
            /// </summary>
            public void SetRefTime(RefTime refTime)
            {
                this.galTimeCounters.SetRefTime(refTime.Time);
                this.galInavE1.SetRefTime(refTime);
                this.galInavE5b.SetRefTime(refTime);
                this.galFNavE5a.SetRefTime(refTime);
            }
        }

        /// <summary>
        /// Builds the hex tab: a multi-line input, a bit-field specification, field extraction with
        /// scaling, and a CRC calculation. Extract and CalcCheckSum both read the current input
        /// through GetHexString and GetFieldDesc, cut the field out of the expanded bit string, and
        /// append a report to the shared log box.
        /// </summary>
        private class HexFieldsExtractionUi
        {
            private readonly TextBox logBox;
            private readonly TextBox inputStringBox;
            private readonly TextBox stringInfoTextEdit;
            private readonly Label startBitLabel;
            private readonly Label sizeSpecLabel;
            private readonly TextBox startBitBox;
            private readonly TextBox sizeBox;
            private readonly ComboBinder<StartBitNumberingStyle> startBitStyleComboBinder;
            private readonly ComboBinder<SizeSpecStyle> sizeSpecStyleComboBinder;
            private readonly TextBox scaleFactorBox;
            private readonly ComboBinder<Signedness> signednessComboBinder;
            private readonly ComboBinder<double> unitsConversionComboBinder;
            private readonly Button extractButton;
            private readonly ComboBinder<CrcType> crcTypeSelectionComboBinder;
           
            public HexFieldsExtractionUi(FieldTupleControl ctrl, TextBox logBox, Button clearButton)
            {
                this.logBox = logBox;

                ctrl.AddTitle("Hex string");
                // The input box is built directly so it can be multi-line and 200 pixels high;
                // every text change refreshes the data size line.
                this.inputStringBox = new System.Windows.Forms.TextBox();
                ctrl.AddControls(inputStringBox);
                this.inputStringBox.Multiline = true;
                this.inputStringBox.Height = 200;
                this.inputStringBox.TextChanged += this.OnHexStringChanged;

                this.stringInfoTextEdit = ctrl.AddTextBox("Data size", true);

                ctrl.AddTitle("Bit field specification");
                ComboBox startStyleDdc = ctrl.AddComboBox("Start bit spec style");
                // Each ComboBinder maps enum values to their display text and is read back with
                // GetCurrent.
                this.startBitStyleComboBinder = new ComboBinder<StartBitNumberingStyle>(startStyleDdc, new Dictionary<StartBitNumberingStyle, string>()
                {
                    { StartBitNumberingStyle.ZeroBased, "0-based" },
                    { StartBitNumberingStyle.OneBased, "1-based" }
                }, ctrl.BindingContext);
                // Both spec combos route to OnChanged, which relabels the start and size boxes to
                // match the chosen styles.
                startStyleDdc.SelectedIndexChanged += this.OnChanged;

                ComboBox sizeStyleDdc = ctrl.AddComboBox("Size spec style");
                this.sizeSpecStyleComboBinder = new ComboBinder<SizeSpecStyle>(sizeStyleDdc, new Dictionary<SizeSpecStyle, string>()
                {
                    { SizeSpecStyle.NumberOfBits, "Number of bits" },
                    { SizeSpecStyle.LastBitIndex, "Last bit index" },
                    { SizeSpecStyle.PastTheLastBitIndex, "Past-the-end bit index" }
                }, ctrl.BindingContext);
                sizeStyleDdc.SelectedIndexChanged += this.OnChanged;

                const AnchorStyles hAnchoring = AnchorStyles.Left | AnchorStyles.Right;
                this.startBitBox = new TextBox() { Anchor = hAnchoring };
                this.sizeBox = new TextBox() { Anchor = hAnchoring };
                this.startBitLabel = new Label() { Text = "start bit", AutoSize = true, Anchor = hAnchoring };
                this.sizeSpecLabel = new Label() { Text = "size", AutoSize = true, Anchor = hAnchoring };
                // The start bit and size boxes sit on one row with their labels, added as label,
                // box, label, box into the four columns.
                TableLayoutPanel tl = new TableLayoutPanel() { RowCount = 1, ColumnCount = 4, AutoSize = true };
                tl.Controls.Add(this.startBitLabel);
                tl.Controls.Add(this.startBitBox);
                tl.Controls.Add(this.sizeSpecLabel);
                tl.Controls.Add(this.sizeBox);
                ctrl.AddControl("Field", tl);
                
                ctrl.AddTitle("Field extraction");
                this.scaleFactorBox = ctrl.AddTextBox("Scale factor (LSB)", false);
                // The default 1.0 is formatted with the current culture, which matches the
                // double.Parse in GetFieldDesc.
                this.scaleFactorBox.Text = Convert.ToString(1.0);
                ComboBox signCombo = ctrl.AddComboBox("Sign");
                this.signednessComboBinder = new ComboBinder<Signedness>(signCombo, new Dictionary<Signedness, string>()
                {
                    { Signedness.Unsigned, "Unsigned" },
                    { Signedness.SignedTwosComplement, "Signed two's complement" }
                }, ctrl.BindingContext);
                ComboBox unitsConversionCombo = ctrl.AddComboBox("Units conversion scale factor");
                // DropDown style makes the box editable, so the user is not limited to the three
                // listed factors.
                unitsConversionCombo.DropDownStyle = ComboBoxStyle.DropDown;
                // Math.PI converts semi-circles to radians: 0.5 semi-circles becomes about 1.5708
                // rad.
                this.unitsConversionComboBinder = new RelaxedComboBinder<double>(unitsConversionCombo, new Dictionary<double, string>()
                {
                    { 1.0, "No conversion (1.0)" },
                    { Math.PI, "Semi-circles to radians (π)"},
                    { 1.0 / Math.PI, "Radians to semi-circles(1/π)" }
                }, ctrl.BindingContext);
                this.extractButton = new Button();
                this.extractButton.Text = "Extract the field";
                ctrl.AddControls(null, extractButton);
                this.extractButton.Click += this.Extract;

                ctrl.AddTitle("Check sums");
                // The CRC combo goes into its own row beside the Calculate button, with no
                // caption; RTCM CRC-24Q is the only choice.
                ComboBox crcTypeDdc = new ComboBox();
                this.crcTypeSelectionComboBinder = new ComboBinder<CrcType>(crcTypeDdc, new Dictionary<CrcType, string>()
                {
                    { CrcType.RtcmCrc24Q, "RTCM CRC-24Q" },
                }, ctrl.BindingContext);
                Button checkSumBtn = new Button() { Text = "Calculate", Anchor = AnchorStyles.Left | AnchorStyles.Right };
                TableLayoutPanel tl2 = new TableLayoutPanel() { RowCount = 1, ColumnCount = 2, AutoSize = true };
                tl2.Controls.Add(crcTypeDdc);
                tl2.Controls.Add(checkSumBtn);
               
                // The checksum covers the bit field currently specified, not the whole input
                // string.
                checkSumBtn.Click += (o, e) =>
                { 
                    this.CalcCheckSum(); 
                };
                
                ctrl.AddControls(null, tl2);

                // Only the log is emptied; the input and the field specification stay as they are.
                clearButton.Click += (o, e) =>
                {
                    logBox.Clear();
                };
            }
            
            /// <summary>
            /// Counts the characters left after GetHexString, at four bits each, with bytes rounded
            /// up. Example: 'A1 B' leaves 'A1B', which is reported as 12 bit(s) / 2 byte(s).
            /// </summary>
            private void OnHexStringChanged(object sender, EventArgs e)
            {
                string hexStr = this.GetHexString();
                this.stringInfoTextEdit.Text = String.Format("{0} bit(s) / {1} byte(s)", hexStr.Length * 4, (hexStr.Length + 1) / 2);
            }

            /// <summary>
            /// Runs when either spec combo changes and reads both, so the labels reflect the
            /// current pair; an unhandled size style throws.
            /// </summary>
            private void OnChanged(object sender, EventArgs e)
            {
                StartBitNumberingStyle sbs = this.startBitStyleComboBinder.GetCurrent();
                this.startBitLabel.Text = sbs == StartBitNumberingStyle.ZeroBased ? "Start bit (0B)" : "Start bit (1B)";

                SizeSpecStyle sss = this.sizeSpecStyleComboBinder.GetCurrent();
                switch (sss)
                {
                    case SizeSpecStyle.NumberOfBits:
                        this.sizeSpecLabel.Text = "Size"; break;
                    case SizeSpecStyle.LastBitIndex:
                        this.sizeSpecLabel.Text = "Last bit"; break;
                    case SizeSpecStyle.PastTheLastBitIndex:
                        this.sizeSpecLabel.Text = "PTE bit"; break;
                    default:
                        throw new NotImplementedException(String.Format("Size style '{0}' is not implemented", sss));
                }
            }
            
            /// <summary>
            /// Expands each character to a 4-bit binary group, most significant bit first, so bit
            /// index 0 is the top bit of the first hex digit. Example: 'A3' gives '1010' + '0011' =
            /// '10100011'. A character that is not a hex digit makes Convert.ToInt32 throw
            /// FormatException.
            /// </summary>
            private string HexToBinString(string hexString)
            {
                string binString = String.Join(String.Empty, hexString.Select(
                  c => Convert.ToString(Convert.ToInt32(c.ToString(), 16), 2).PadLeft(4, '0')));
                return binString;
            }
            
            private string GetHexString()
            {
                string hexStr = this.inputStringBox.Text;
                // Removes every character outside U+0021 to U+007F. This drops spaces, tabs, line
                // breaks and non-ASCII text but keeps all other ASCII, non-hex letters included.
                string nospacesHexStr = Regex.Replace(hexStr, @"[^\u0021-\u007F]", String.Empty);
                return nospacesHexStr;
            }

            /// <summary>
            /// Parses the start, size and scale factor boxes with int.Parse and double.Parse, so an
            /// empty or non-numeric box throws before a description exists. CalcCheckSum calls this
            /// too, so the scale factor box must hold a number even when only a checksum is wanted.
            /// </summary>
            private FieldDescription GetFieldDesc()
            {
                int startBitInSpecification = int.Parse(this.startBitBox.Text);
                StartBitNumberingStyle startBitStyle = this.startBitStyleComboBinder.GetCurrent();
                int sizeInSpecification = int.Parse(this.sizeBox.Text);
                SizeSpecStyle sizeStyle = this.sizeSpecStyleComboBinder.GetCurrent();
                Signedness signedness = this.signednessComboBinder.GetCurrent();
                double scaleFactor = double.Parse(this.scaleFactorBox.Text);
                double unitsConversion = this.unitsConversionComboBinder.GetCurrent();
                FieldDescription desc = new FieldDescription(startBitInSpecification, startBitStyle,
                     sizeInSpecification, sizeStyle, signedness, scaleFactor, unitsConversion);
                return desc;
            }
            
            /// <summary>
            /// Converts the hex to a bit string, cuts the field, reads it as an unsigned binary
            /// number, sign-extends it if chosen, then multiplies by the LSB scale factor and by
            /// the units factor. Example: hex 'F0', 0-based start 0, size 4 bits, signed, scale 0.5
            /// gives bits '1111', raw value 15, integer -1 and scaled value -0.5.
            /// </summary>
            private void Extract(object o, EventArgs args)
            {
                FieldDescription desc = this.GetFieldDesc();
                string hexStr = this.GetHexString();
                string binStr = this.HexToBinString(hexStr);
                string binSubStr = desc.ExtractFromBinString(binStr);
                ulong rawValue = Convert.ToUInt64(binSubStr, 2);
                long intValue = desc.RawValueToIntValue(rawValue);
                double scaledValue = desc.ScaleIntValue(intValue);
                double et = desc.ScaleToUnits(scaledValue);

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(String.Format("Hex string {0}:", hexStr));
                sb.AppendLine(String.Format("   {0}; raw value: {1} / 0x{2:X} / {3}",
                    desc.GetFieldPositionDesc(), binSubStr, rawValue, rawValue));
                string signednessLabel;
                // The label only names the interpretation in the log; the integer itself came from
                // RawValueToIntValue.
                switch (desc.Signedness)
                {
                    case Signedness.Unsigned: signednessLabel = "UInt"; break;
                    case Signedness.SignedTwosComplement: signednessLabel = "Int"; break;
                    default: throw new Exception(string.Format("Unsupported signedness {0}", desc.Signedness));
                }
                sb.AppendLine(String.Format("   {0} value: {1}, scaled value: {2}", signednessLabel, intValue, et));
                // Appends, so earlier results stay in the log until the clear button is used.
                logBox.Text += sb.ToString();
            }

            /// <summary>
            /// Uses the same field selection as Extract, but packs the bits into bytes with zero
            /// padding on the right and passes them to the chosen CRC routine; the result is logged
            /// in hex and in decimal. Example: the 12-bit field '101100001111' becomes the bytes
            /// 0xB0 and 0xF0.
            /// </summary>
            private void CalcCheckSum()
            {
                FieldDescription desc = this.GetFieldDesc();
                string hexStr = this.GetHexString();
                string binStr = this.HexToBinString(hexStr);
                string binSubStr = desc.ExtractFromBinString(binStr);
                byte[] chunk = this.BinStringToByteArray(binSubStr, true);
                CrcType crcType = this.crcTypeSelectionComboBinder.GetCurrent();
                int sum;
                switch (crcType)
                {
                    case CrcType.RtcmCrc24Q:
                        sum = GpstkWrapper.Utils.GetRtcmCrc24Q(chunk);
                        break;
                    default:
                        throw new NotImplementedException(string.Format("Support for checksum {0} is not implemented", crcType));
                }
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(String.Format("Hex string {0}:", hexStr));
                sb.AppendLine(String.Format("   {0}; {1}: 0x{2:X} / {2}",
                    desc.GetFieldPositionDesc(), crcType, sum));
                logBox.Text += sb.ToString();
            }
            
            /// <summary>
            /// Packs a bit string into bytes, with the first character as the most significant bit
            /// of the first byte. The length is first padded with zeros, on the chosen side, to a
            /// multiple of 8; bitTail is 0 when it already is one. Example: '10110' has bitTail 3,
            /// so right padding gives '10110000' = 0xB0 and left padding gives '00010110' = 0x16.
            /// An empty string gives an empty array.
            /// </summary>
            private byte[] BinStringToByteArray(string binString, bool paddingRight)
            {
                int bitTail = (8 - binString.Length % 8) % 8;
                if (bitTail != 0)
                {
                    if (paddingRight)
                    {
                        binString = binString.PadRight(binString.Length + bitTail, '0');
                    }
                    else
                    {
                        binString = binString.PadLeft(binString.Length + bitTail, '0');
                    }
                }
                int arrayLength = binString.Length / 8;
                byte[] byteArray = new byte[arrayLength];
                for (int arrayIndex = 0; arrayIndex < arrayLength; arrayIndex++)
                {
                    byte word = 0;
                    for (int bitIndex = 7; bitIndex >= 0; bitIndex--)
                    {
                        // bitIndex 7 maps to the first character of each 8-character group, so bit
                        // order follows string order.
                        int strIndex = arrayIndex * 8 + (7 - bitIndex);
                        // Any character other than '0' counts as a set bit.
                        if (binString[strIndex] != '0')
                        {
                            word |= (byte)(1 << bitIndex);
                        }
                    }
                    byteArray[arrayIndex] = word;
                }
                return byteArray;
            }

            private enum CrcType
            {
                RtcmCrc24Q
            }

            private enum StartBitNumberingStyle
            {
                ZeroBased,
                OneBased
            }

            /// <summary>
            /// Sets how the size box is read: as a bit count, as the index of the last bit, or as
            /// the index one past it. Both index styles use the same numbering as the start bit.
            /// </summary>
            private enum SizeSpecStyle
            {
                NumberOfBits,
                LastBitIndex,
                PastTheLastBitIndex
            }
            
            private enum Signedness
            {
                Unsigned,
                SignedTwosComplement
            }

            /// <summary>
            /// Holds the field specification as typed. On demand it gives a 0-based start and a bit
            /// count, and it is used to extract, sign-extend and scale a value.
            /// </summary>
            private class FieldDescription
            {
                private readonly int startBitSpec;
                private readonly StartBitNumberingStyle startBitStyle;
                private readonly int sizeSpec;
                private readonly SizeSpecStyle sizeStyle;
                private readonly Signedness signedness;
                private readonly double scaleFactor;
                private readonly double unitsScaleFactor;
                
                public Signedness Signedness
                {
                    get { return signedness; }
                }

                public FieldDescription(int startBitSpec, StartBitNumberingStyle startStyle,
                    int sizeSpec, SizeSpecStyle sizeStyle, Signedness signedness, double scaleFactor, double unitsScaleFactor)
                {
                    this.startBitSpec = startBitSpec;
                    this.startBitStyle = startStyle;
                    this.sizeSpec = sizeSpec;
                    this.sizeStyle = sizeStyle;
                    this.signedness = signedness;
                    this.scaleFactor = scaleFactor;
                    this.unitsScaleFactor = unitsScaleFactor;
                }

                /// <summary>
                /// Converts the typed start to 0-based: a 1-based start of 5 becomes 4.
                /// </summary>
                public Int32 GetStartBitZeroBased()
                {
                    int startBitZeroBased;
                    switch (startBitStyle)
                    {
                        case StartBitNumberingStyle.ZeroBased: startBitZeroBased = startBitSpec; break;
                        case StartBitNumberingStyle.OneBased: startBitZeroBased = startBitSpec - 1; break;
                        default: throw new NotImplementedException(String.Format("Start bit style '{0}' is not implemented", startBitStyle));
                    }
                    return startBitZeroBased;
                }

                /// <summary>
                /// Both index styles subtract the typed start rather than the converted one, so
                /// start and end are read in the same numbering. Example: start 3 with last bit 10
                /// gives 8 bits; start 3 with past-the-end 11 also gives 8 bits.
                /// </summary>
                public Int32 GetSizeBits()
                {
                    int sz;
                    switch (sizeStyle)
                    {
                        case SizeSpecStyle.NumberOfBits: sz = sizeSpec; break;
                        case SizeSpecStyle.LastBitIndex: sz = sizeSpec - startBitSpec + 1; break;
                        case SizeSpecStyle.PastTheLastBitIndex: sz = sizeSpec - startBitSpec; break;
                        default: throw new NotImplementedException(String.Format("Size style '{0}' is not implemented", this.sizeStyle));
                    }
                    return sz;
                }
                
                /// <summary>
                /// Builds the field part of each log line, for example 'Start bit (1B): 5, Last bit
                /// (1B): 12' for a 1-based start with a last-bit size.
                /// </summary>
                public string GetFieldPositionDesc()
                {
                    string startBitLabel;
                    switch (this.startBitStyle)
                    {
                        case StartBitNumberingStyle.ZeroBased: startBitLabel = "0B"; break;
                        case StartBitNumberingStyle.OneBased: startBitLabel = "1B"; break;
                        default: throw new NotImplementedException(String.Format("Start bit style '{0}' is not implemented", this.startBitStyle));
                    }
                    string sizeLabel;
                    switch (this.sizeStyle)
                    {
                        case SizeSpecStyle.NumberOfBits: sizeLabel = "Size"; break;
                        case SizeSpecStyle.LastBitIndex: sizeLabel = String.Format("Last bit ({0})", startBitLabel); break;
                        case SizeSpecStyle.PastTheLastBitIndex: sizeLabel = String.Format("PTE bit ({0})", startBitLabel); break;
                        default: throw new NotImplementedException(String.Format("Size style '{0}' is not implemented", this.sizeStyle));
                    }
                    string r = String.Format("Start bit ({0}): {1}, {2}: {3}", startBitLabel, this.startBitSpec, sizeLabel, this.sizeSpec);
                    return r;
                }

                public string ExtractFromBinString(string binString)
                {
                    // String.Substring throws ArgumentOutOfRangeException when the start or size
                    // is negative or when the field runs past the end of the bit string.
                    string r = binString.Substring(this.GetStartBitZeroBased(), this.GetSizeBits());
                    return r;
                }

                /// <summary>
                /// Sign-extends by shifting: the field's top bit is moved into bit 63, and an
                /// arithmetic right shift copies it back down. Example: a 4-bit raw 14 (1110)
                /// shifts by 60 and returns -2, while raw 6 (0110) stays 6. For a 64-bit field the
                /// shift is 0 and the cast alone gives the signed value.
                /// </summary>
                public long RawValueToIntValue(ulong rawValue)
                {
                    long longValue = (long)rawValue;
                    if (signedness == Signedness.SignedTwosComplement)
                    {
                        int shiftSize = 64 - this.GetSizeBits();
                        longValue <<= shiftSize;
                        longValue >>= shiftSize;
                        return longValue;
                    }
                    else if (signedness == Signedness.Unsigned)
                    {
                        return longValue;
                    }
                    throw new Exception(String.Format("Unsupported signedness type {0}", signedness));
                }

                /// <summary>
                /// Applies the LSB weight: the integer -2 with scale 0.5 gives -1.0.
                /// </summary>
                public double ScaleIntValue(long intValue)
                {
                    double r = this.scaleFactor * intValue;
                    return r;
                }

                /// <summary>
                /// Applied after ScaleIntValue; with Math.PI, a scaled 0.25 semi-circles becomes
                /// about 0.7854.
                /// </summary>
                public double ScaleToUnits(double value)
                {
                    double r = this.unitsScaleFactor * value;
                    return r;
                }
            }
        }
    }
}
