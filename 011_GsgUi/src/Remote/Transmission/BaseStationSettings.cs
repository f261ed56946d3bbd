/*
 * A WinForms user control for editing a base station: its geographic position (through an embedded
 * geo point control), an RTCM version from a drop-down, and a set of RTCM message types from a
 * checked list. It also shows a read-only baseline distance. Changes from the geo point control,
 * the version drop-down and the message list are all forwarded through the single ValueChanged
 * event, which passes this control so handlers can read every setting from it. The copy button
 * raises a separate event and leaves the actual copying to subscribers. The checked message IDs
 * are kept in a sorted list that is rebuilt on each ItemCheck.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using WelleVia.Editors.Scenario.Parameters;
using GsgUi.Translation;

namespace GsgUi.Remote.Transmission
{
    /// <summary>
    ///     Class definition for BaseStationSettings
    /// </summary>
    public class BaseStationSettings : UserControl
    {
        /// <summary>
        /// Handlers receive the whole settings control rather than a value, so they read the
        /// position, version and types through its getters.
        /// </summary>
        public delegate void GeoPointCtrlEventHandler(BaseStationSettings sender);

        private GeoPointCtrlEventHandler valueChangedHandler;
        private EventHandler copyBsPositionHandler;
        /// <summary>
        /// Sorted IDs of the checked message types, rebuilt in listBoxMessageTypes_ItemCheck.
        /// GetRtcmTypes hands out this same instance, so callers see later changes.
        /// </summary>
        private List<int> checkedTypes;

        private IContainer components;
        private GroupBox groupBoxPosition;
        private TableLayoutPanel tableLayoutPanel6;
        private Label labelGeoCoords;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblVersion;
        private Label lblMsgType;
        private ComboBox cboxVersion;
        private CheckedListBox listBoxMessageTypes;
        private Button buttonSetBsCoordsFromScenStartCoords;
        private Label labelRtcmOptions;
        private TableLayoutPanel tableLayoutPanel2;
        private TortaNiaControls.Controls.GeoPointCtrl geoPointCtrl;
        private TableLayoutPanel tableLayoutPanel3;
        private Label labelBaseLine;
        private Label labelBaseLineDistance;

        /// <summary>
        /// Entry stored in the checked list box; the list displays it through Description.
        /// </summary>
        public class RtcmMessageListBoxItem
        {
            public int MessageId;

            public string Description
            {
                get
                {
                    string text;
                    // An ID missing from TYPES gets empty text. For example, an unknown ID 42
                    // displays as "42 ()".
                    bool flag = !ScenParamBaseStationParams.TYPES.TryGetValue(MessageId, out text);
                    if (flag)
                    {
                        text = "";
                    }
                    return string.Format("{0} ({1})", MessageId, text);
                }
            }

            public RtcmMessageListBoxItem(int msgId)
            {
                MessageId = msgId;
            }
        }

        /// <summary>
        ///     Realisation of eventhandler
        /// </summary>
        public event GeoPointCtrlEventHandler ValueChanged
        {
            add
            {
                valueChangedHandler = (GeoPointCtrlEventHandler)Delegate.Combine(valueChangedHandler, value);
            }
            remove
            {
                valueChangedHandler = (GeoPointCtrlEventHandler)Delegate.Remove(valueChangedHandler, value);
            }
        }

        /// <summary>
        ///     Event raised when button is pressed.
        /// </summary>
        public event EventHandler CopyBsPositionFromScenStart
        {
            add
            {
                copyBsPositionHandler = (EventHandler)Delegate.Combine(copyBsPositionHandler, value);
            }
            remove
            {
                copyBsPositionHandler = (EventHandler)Delegate.Remove(copyBsPositionHandler, value);
            }
        }

        /// <summary>
        ///     Constructor for BaseStationSettings
        /// </summary>
        public BaseStationSettings()
        {
            // Created before InitializeComponent, because that method wires the ItemCheck handler
            // that fills this list.
            checkedTypes = new List<int>();
            InitializeComponent();
            for (int i = 0; i < ScenParamBaseStationParams.VERSIONS.Count; i++)
            {
                cboxVersion.Items.Add(ScenParamBaseStationParams.VERSIONS[i]);
            }
            // VERSIONS must not be empty, or selecting index 0 throws. The resulting
            // SelectedIndexChanged reaches no subscriber, since none can exist yet.
            cboxVersion.SelectedIndex = 0;
            foreach (KeyValuePair<int, string> keyValuePair in ScenParamBaseStationParams.TYPES)
            {
                listBoxMessageTypes.Items.Add(new RtcmMessageListBoxItem(keyValuePair.Key), true);
            }
            // The property name comes from a lambda rather than a literal, so the display binding
            // follows the Description property.
            listBoxMessageTypes.DisplayMember = PropertyNameRetriever<RtcmMessageListBoxItem>.GetPropertyName((RtcmMessageListBoxItem obj) => obj.Description);
            Localize();
        }

        /// <summary>
        /// Applies localizations.
        /// </summary>
        public void Localize()
        {
            // In design mode the designer's literal texts are kept.
            bool flag = IdeParams.IsDesignMode();
            if (!flag)
            {
                groupBoxPosition.Text = GsgUiTranslation.BaseStation();
                labelGeoCoords.Text = GsgUiTranslation.ScenLabelGeoCoords();
                labelRtcmOptions.Text = GsgUiTranslation.RtcmOptions();
                lblVersion.Text = GsgUiTranslation.RtcmVersion();
                lblMsgType.Text = GsgUiTranslation.RtcmMsgType();
                buttonSetBsCoordsFromScenStartCoords.Text = GsgUiTranslation.BaseStationCopyCoordsFromScenarioStart();
                labelBaseLine.Text = GsgUiTranslation.BaseStationToStartPositionDistance() + ":";
            }
        }

        private void geoPointCtrl_ValueChanged(TortaNiaControls.Controls.GeoPointCtrl sender)
        {
            // Relays the inner control's change as this control's ValueChanged, with this control
            // as sender.
            bool flag = valueChangedHandler != null;
            if (flag)
            {
                valueChangedHandler(this);
            }
        }

        /// <summary>
        ///     Return geo point from GuiEditor contrl.
        /// </summary>
        public GisGeoPointConst GetGeoPoint()
        {
            return geoPointCtrl.GetGeoPoint();
        }

        /// <summary>
        ///     Set geo point to GuiEditor control.
        /// </summary>
        public void SetGeoPoint(GisGeoPoint point)
        {
            geoPointCtrl.SetGeoPoint(point);
        }

        /// <summary>
        /// Updates base line distance value
        /// </summary>
        /// <param name="distance">Value to display in meters.</param>
        public void SetBaseLineDistance(double distance)
        {
            // Formats with one decimal in the current culture before units are appended. For
            // example, 1234.56 becomes "1234.6" plus the meters unit.
            labelBaseLineDistance.Text = string.Format("{0:0.0}", distance).CombineWithUnits(UnitsOfMeasure.Meters);
        }

        /// <summary>
        /// Returns currently chosen RTCM message version.
        /// </summary>
        /// <returns>Version name string as defined in the <see cref="ScenParamBaseStationParams.VERSIONS"/> field. E.g.: "RTCM3.1"</returns>
        public string GetRtcmVersion()
        {
            // With the DropDownList style, the text always equals the selected VERSIONS entry.
            return cboxVersion.Text;
        }

        /// <summary>
        /// Returns currently checked/applied RTCM message types list.
        /// </summary>
        /// <remarks>
        /// Return value is sorted in ascending order.
        /// </remarks>
        public List<int> GetRtcmTypes()
        {
            // Returns the live list, not a copy.
            return checkedTypes;
        }

        /// <summary>
        /// Loads RTCM parameters ui controls with given data.
        /// </summary>
        /// <param name="version">rtcm version string</param>
        /// <param name="types">Types tot be checked in the list box</param>
        public void SetRtcmParams(string version, IList<int> types)
        {
            // An unknown version leaves the current selection unchanged. A changed selection
            // raises ValueChanged.
            bool flag = cboxVersion.Items.Contains(version);
            if (flag)
            {
                cboxVersion.SelectedIndex = cboxVersion.Items.IndexOf(version);
            }
            // The checked indices are copied first, because unchecking alters CheckedIndices while
            // it is being enumerated.
            foreach (int index in listBoxMessageTypes.CheckedIndices.Cast<int>().ToList())
            {
                // Each uncheck and each later check fires ItemCheck, so one call can raise
                // ValueChanged many times.
                listBoxMessageTypes.SetItemCheckState(index, CheckState.Unchecked);
            }
            for (int i = 0; i < listBoxMessageTypes.Items.Count; i++)
            {
                RtcmMessageListBoxItem rtcmMessageListBoxItem = (RtcmMessageListBoxItem)listBoxMessageTypes.Items[i];
                // IDs in types that have no list entry are ignored.
                bool flag2 = types.Contains(rtcmMessageListBoxItem.MessageId);
                if (flag2)
                {
                    // Items are compared by reference, so this finds the same index i.
                    int index2 = listBoxMessageTypes.Items.IndexOf(rtcmMessageListBoxItem);
                    listBoxMessageTypes.SetItemCheckState(index2, CheckState.Checked);
                }
            }
        }

        private void listBoxMessageTypes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the item's state changes, so CheckedItems still holds the old
            // state. The list is rebuilt from it and then e.NewValue is applied. For example, with
            // 1004 and 1005 checked, checking 1006 rebuilds {1004, 1005}, adds 1006, and sorts.
            checkedTypes.Clear();
            foreach (object obj in listBoxMessageTypes.CheckedItems)
            {
                checkedTypes.Add(((RtcmMessageListBoxItem)obj).MessageId);
            }
            int messageId = ((RtcmMessageListBoxItem)listBoxMessageTypes.Items[e.Index]).MessageId;
            bool flag = e.NewValue == CheckState.Checked;
            if (flag)
            {
                checkedTypes.Add(messageId);
            }
            else
            {
                checkedTypes.Remove(messageId);
            }
            // Sorting keeps the ascending order that GetRtcmTypes promises, since newly added IDs
            // land at the end.
            checkedTypes.Sort();
            bool flag2 = valueChangedHandler != null;
            if (flag2)
            {
                valueChangedHandler(this);
            }
        }

        private void cboxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool flag = valueChangedHandler != null;
            if (flag)
            {
                valueChangedHandler(this);
            }
        }

        private void OnCopyStartPos(object sender, EventArgs e)
        {
            // Only signals the request. A subscriber is expected to supply the coordinates, for
            // example through SetGeoPoint.
            bool flag = copyBsPositionHandler != null;
            if (flag)
            {
                copyBsPositionHandler(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when present, then lets the base class release the
            // child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with layout suspended. The outer table holds the coordinates heading
        /// in row 0, the geo point control and copy button in row 1, the baseline distance in row
        /// 2, a fixed 25-pixel spacer in row 3, the RTCM heading in row 4, and the version/type
        /// table in row 6, which takes the remaining height. The event handlers for the combo,
        /// list, geo control and button are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxPosition = new GroupBox();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.labelGeoCoords = new Label();
            this.labelRtcmOptions = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblVersion = new Label();
            this.lblMsgType = new Label();
            this.cboxVersion = new ComboBox();
            this.listBoxMessageTypes = new CheckedListBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.geoPointCtrl = new TortaNiaControls.Controls.GeoPointCtrl();
            this.buttonSetBsCoordsFromScenStartCoords = new Button();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.labelBaseLine = new Label();
            this.labelBaseLineDistance = new Label();
            this.groupBoxPosition.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPosition
            // 
            this.groupBoxPosition.AutoSize = true;
            this.groupBoxPosition.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxPosition.Controls.Add(this.tableLayoutPanel6);
            this.groupBoxPosition.Dock = DockStyle.Fill;
            this.groupBoxPosition.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxPosition.Location = new Point(0, 0);
            this.groupBoxPosition.Name = "groupBoxPosition";
            this.groupBoxPosition.Size = new Size(540, 353);
            this.groupBoxPosition.TabIndex = 11;
            this.groupBoxPosition.TabStop = false;
            this.groupBoxPosition.Text = "Base Station";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.labelGeoCoords, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelRtcmOptions, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel1, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.tableLayoutPanel6.Location = new Point(3, 15);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 7;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new Size(534, 335);
            this.tableLayoutPanel6.TabIndex = 16;
            // 
            // labelGeoCoords
            // 
            this.labelGeoCoords.Anchor = AnchorStyles.None;
            this.labelGeoCoords.AutoSize = true;
            this.labelGeoCoords.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.labelGeoCoords.Location = new Point(196, 3);
            this.labelGeoCoords.Margin = new Padding(3, 3, 3, 0);
            this.labelGeoCoords.Name = "labelGeoCoords";
            this.labelGeoCoords.Size = new Size(142, 13);
            this.labelGeoCoords.TabIndex = 21;
            this.labelGeoCoords.Text = "Geographic coordinates";
            // 
            // labelRtcmOptions
            // 
            this.labelRtcmOptions.Anchor = AnchorStyles.None;
            this.labelRtcmOptions.AutoSize = true;
            this.labelRtcmOptions.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.labelRtcmOptions.Location = new Point(223, 174);
            this.labelRtcmOptions.Margin = new Padding(3, 3, 3, 0);
            this.labelRtcmOptions.Name = "labelRtcmOptions";
            this.labelRtcmOptions.Size = new Size(87, 13);
            this.labelRtcmOptions.TabIndex = 22;
            this.labelRtcmOptions.Text = "RTCM options";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblVersion, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMsgType, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboxVersion, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listBoxMessageTypes, 3, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 190);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(528, 142);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(3, 7);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(41, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "version";
            // 
            // lblMsgType
            // 
            this.lblMsgType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblMsgType.AutoSize = true;
            this.lblMsgType.Location = new Point(251, 7);
            this.lblMsgType.Name = "lblMsgType";
            this.lblMsgType.Size = new Size(72, 13);
            this.lblMsgType.TabIndex = 0;
            this.lblMsgType.Text = "message type";
            // 
            // cboxVersion
            // 
            this.cboxVersion.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cboxVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboxVersion.FormattingEnabled = true;
            this.cboxVersion.Location = new Point(50, 3);
            this.cboxVersion.Name = "cboxVersion";
            this.cboxVersion.Size = new Size(195, 21);
            this.cboxVersion.TabIndex = 1;
            this.cboxVersion.Tag = "";
            this.cboxVersion.SelectedIndexChanged += new EventHandler(this.cboxVersion_SelectedIndexChanged);
            // 
            // listBoxMessageTypes
            // 
            this.listBoxMessageTypes.CheckOnClick = true;
            this.listBoxMessageTypes.Dock = DockStyle.Fill;
            this.listBoxMessageTypes.FormattingEnabled = true;
            this.listBoxMessageTypes.Location = new Point(329, 3);
            this.listBoxMessageTypes.Name = "listBoxMessageTypes";
            this.tableLayoutPanel1.SetRowSpan(this.listBoxMessageTypes, 2);
            this.listBoxMessageTypes.Size = new Size(196, 136);
            this.listBoxMessageTypes.TabIndex = 2;
            this.listBoxMessageTypes.ItemCheck += new ItemCheckEventHandler(this.listBoxMessageTypes_ItemCheck);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.geoPointCtrl, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSetBsCoordsFromScenStartCoords, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(528, 104);
            this.tableLayoutPanel2.TabIndex = 25;
            // 
            // geoPointCtrl
            // 
            this.geoPointCtrl.AltitudeVisible = true;
            this.geoPointCtrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.geoPointCtrl.AutoSize = true;
            this.geoPointCtrl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.geoPointCtrl.DegMinSecVisible = true;
            this.geoPointCtrl.Location = new Point(3, 3);
            this.geoPointCtrl.Name = "geoPointCtrl";
            this.geoPointCtrl.Size = new Size(414, 98);
            this.geoPointCtrl.TabIndex = 11;
            this.geoPointCtrl.ValueChanged += new TortaNiaControls.Controls.GeoPointCtrl.GeoPointCtrlEventHandler(this.geoPointCtrl_ValueChanged);
            // 
            // buttonSetBsCoordsFromScenStartCoords
            // 
            this.buttonSetBsCoordsFromScenStartCoords.Anchor = AnchorStyles.None;
            this.buttonSetBsCoordsFromScenStartCoords.Location = new Point(423, 8);
            this.buttonSetBsCoordsFromScenStartCoords.Name = "buttonSetBsCoordsFromScenStartCoords";
            this.buttonSetBsCoordsFromScenStartCoords.Size = new Size(102, 88);
            this.buttonSetBsCoordsFromScenStartCoords.TabIndex = 24;
            this.buttonSetBsCoordsFromScenStartCoords.Text = "Copy from scenario start position";
            this.buttonSetBsCoordsFromScenStartCoords.UseVisualStyleBackColor = true;
            this.buttonSetBsCoordsFromScenStartCoords.Click += new EventHandler(this.OnCopyStartPos);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelBaseLine, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelBaseLineDistance, 1, 0);
            this.tableLayoutPanel3.Location = new Point(3, 129);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(528, 14);
            this.tableLayoutPanel3.TabIndex = 26;
            // 
            // labelBaseLine
            // 
            this.labelBaseLine.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.labelBaseLine.AutoSize = true;
            this.labelBaseLine.Location = new Point(3, 0);
            this.labelBaseLine.Name = "labelBaseLine";
            this.labelBaseLine.Size = new Size(184, 13);
            this.labelBaseLine.TabIndex = 0;
            this.labelBaseLine.Text = "base station to start position distance:";
            // 
            // labelBaseLineDistance
            // 
            this.labelBaseLineDistance.AutoSize = true;
            this.labelBaseLineDistance.Location = new Point(193, 0);
            this.labelBaseLineDistance.Name = "labelBaseLineDistance";
            this.labelBaseLineDistance.Size = new Size(0, 13);
            this.labelBaseLineDistance.TabIndex = 1;
            // 
            // BaseStationSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPosition);
            this.Name = "BaseStationSettings";
            this.Size = new Size(540, 353);
            this.groupBoxPosition.ResumeLayout(false);
            this.groupBoxPosition.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
