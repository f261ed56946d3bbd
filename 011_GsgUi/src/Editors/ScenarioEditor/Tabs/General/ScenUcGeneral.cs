using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TalriTiaAppControls.PropGridEx;
using TalriTiaAppControls.PropGridEx.Base;
using TalriTiaAppControls.PropGridEx.Items;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using TortaNia.BaseTypes;
using TortaNia.Services.GisMath;
using TortaNiaControls.Translation;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using WelleVia.Utils.Parameters;
using GsgUi.Remote.Transmission;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.General
{
    /// <summary>
    /// Scenario tab for the duration and the parameters no other tab edits: start time and
    /// position, antenna and lever arm, atmosphere models and values, base station and leap
    /// seconds. The duration has its own controls (ScenGeneralDur), the base station its panel
    /// (BaseStationSettings); the rest is a property grid whose rows are read from and written
    /// back to the parameters.
    /// </summary>
    internal class ScenUcGeneral : ScenUcBase
    {
        /// <summary>
        /// One grid row and how it is filled from the parameters and written back to them.
        /// </summary>
        private class Binding
        {
            public Action Load;
            public Action Store;
        }

        private readonly ScenGeneralDur _duration;
        private readonly List<Binding> _bindings = new List<Binding>();
        private PropGridWrapper _gridWrapper;
        private PropGridItemComboBox _itemAntenna;
        private PropGridItemComboBox _itemIono;

        public ScenUcGeneral()
        {
            InitializeComponent();
            _duration = new ScenGeneralDur(this);
            baseStation.ValueChanged += OnBaseStationChanged;
            baseStation.CopyBsPositionFromScenStart += OnCopyBaseStationPosition;
        }

        protected override void OnParametersInitialized()
        {
            _gridWrapper = new PropGridWrapper(propGrid);
            CreateItems();
        }

        protected override void SetNumericRanges()
        {
            numericDurDays.Minimum = ScenParamDuration.DaysMin;
            numericDurDays.Maximum = ScenParamDuration.DaysMax;
            numericDurHours.Minimum = ScenParamDuration.HoursMin;
            numericDurHours.Maximum = ScenParamDuration.HoursMax;
            numericDurMinutes.Minimum = ScenParamDuration.MinutesMin;
            numericDurMinutes.Maximum = ScenParamDuration.MinutesMax;
        }

        protected override void InitToolTips()
        {
            _duration.InitToolTips();
        }

        protected override void Localize()
        {
            _duration.Localize();
        }

        protected override void UpdateView(UpdateViewMode mode = UpdateViewMode.Update)
        {
            _duration.ParamsToView();

            // The file choices depend on the scenario's folder, so they are listed again each time.
            _itemAntenna.Enumerator = GetAntennaChoices();
            _itemIono.Enumerator = GetIonoChoices();
            foreach (var binding in _bindings)
                binding.Load();
            propGrid.Refresh();

            BaseStationToView();
        }

        #region Base station

        /// <summary>
        /// The base station is on while RTCM messages are chosen; an off station shows none.
        /// </summary>
        private void BaseStationToView()
        {
            var pos = Params.BaseStationPos;
            baseStation.SetGeoPoint(new GisGeoPoint(pos.Latitude, pos.Longitude, pos.Elevation));
            var rtcm = Params.BaseStationParams;
            baseStation.SetRtcmParams(rtcm.Version, rtcm.IsOn ? rtcm.Types : new List<int>());
            UpdateBaseLineDistance();
        }

        private void UpdateBaseLineDistance()
        {
            baseStation.SetBaseLineDistance(GisDistance.GetDirectDistance(
                new GisGeoPointConst(Params.StartPos.Position), baseStation.GetGeoPoint()));
        }

        private void OnBaseStationChanged(BaseStationSettings sender)
        {
            if (LockParamsUpdate)
                return;

            var point = baseStation.GetGeoPoint();
            Params.BaseStationPos.Latitude = point.Latitude;
            Params.BaseStationPos.Longitude = point.Longitude;
            Params.BaseStationPos.Elevation = point.Altitude;
            Params.BaseStationParams.Version = baseStation.GetRtcmVersion();
            Params.BaseStationParams.Types = new List<int>(baseStation.GetRtcmTypes());
            Params.BaseStationPos.IsOn = Params.BaseStationParams.IsOn = Params.BaseStationParams.Types.Count > 0;

            UpdateBaseLineDistance();
            FireParamsChanged();
        }

        private void OnCopyBaseStationPosition(object sender, EventArgs e)
        {
            baseStation.SetGeoPoint(Params.StartPos.Position);
            OnBaseStationChanged(baseStation);
        }

        #endregion

        #region Grid rows

        private void CreateItems()
        {
            string general = GsgUiTranslation.CategoryGeneral();
            var startTime = new PropGridItemDateTime(general, GsgUiTranslation.ScenStartTime(), GsgUiTranslation.ScenStartTimeDateDescr(),
                CommonTranslation.Date(), GsgUiTranslation.ScenStartTimeDateDescr(), CommonTranslation.Time(), GsgUiTranslation.ScenStartTimeTimeDescr());
            Add(startTime, () => startTime.SetDateTime(Params.StartTime.Value), () => Params.StartTime.Value = startTime.GetDateTime());
            var ntpSync = new PropGridItemYesNo(general, GsgUiTranslation.ScenNtpSync(), GsgUiTranslation.ScenNtpSync());
            Add(ntpSync, () => ntpSync.FromInteger(Params.StartTime.NtpSync ? 1 : 0), () => Params.StartTime.NtpSync = ntpSync.ToInteger() == 1);

            string startPos = GsgUiTranslation.ScenStartPos();
            AddDouble(startPos, GisControlsTranslation.Latitude().CombineWithUnits(UnitsOfMeasure.Degrees), GsgUiTranslation.ScenCoordinatesFormat1(),
                ScenParamStartPos.LatitudeMin, ScenParamStartPos.LatitudeMax, () => Params.StartPos.Latitude, v => Params.StartPos.Latitude = v);
            AddDouble(startPos, GisControlsTranslation.Longitude().CombineWithUnits(UnitsOfMeasure.Degrees), GsgUiTranslation.ScenCoordinatesFormat1(),
                ScenParamStartPos.LongitudeMin, ScenParamStartPos.LongitudeMax, () => Params.StartPos.Longitude, v => Params.StartPos.Longitude = v);
            AddDouble(startPos, CommonTranslation.Altitude().CombineWithUnits(UnitsOfMeasure.Meters), GsgUiTranslation.ScenStartPosAltitudeDescr(),
                ScenParamStartPos.AltitudeMin, ScenParamStartPos.AltitudeMax, () => Params.StartPos.Altitude, v => Params.StartPos.Altitude = v);

            string antenna = GsgUiTranslation.ScenCategoryAntenna();
            _itemAntenna = AddChoice(antenna, GsgUiTranslation.ScenAntennaModel(), GsgUiTranslation.ScenAntennaModelDescr(), GetAntennaChoices(), () => Params.AntennaModel);
            string leverArm = GsgUiTranslation.ScenLeverArm();
            AddDouble(leverArm, GsgUiTranslation.ScenLeverArmdX().CombineWithUnits(UnitsOfMeasure.Meters), GsgUiTranslation.ScenLeverArmDescription(),
                ScenParamLeverArm.dMin, ScenParamLeverArm.dMax, () => Params.LeverArm.dX, v => Params.LeverArm.dX = v);
            AddDouble(leverArm, GsgUiTranslation.ScenLeverArmdY().CombineWithUnits(UnitsOfMeasure.Meters), GsgUiTranslation.ScenLeverArmDescription(),
                ScenParamLeverArm.dMin, ScenParamLeverArm.dMax, () => Params.LeverArm.dY, v => Params.LeverArm.dY = v);
            AddDouble(leverArm, GsgUiTranslation.ScenLeverArmdZ().CombineWithUnits(UnitsOfMeasure.Meters), GsgUiTranslation.ScenLeverArmDescription(),
                ScenParamLeverArm.dMin, ScenParamLeverArm.dMax, () => Params.LeverArm.dZ, v => Params.LeverArm.dZ = v);

            string models = GsgUiTranslation.ScenCategoryModels();
            _itemIono = AddChoice(models, GsgUiTranslation.ScenIonoModel(), GsgUiTranslation.ScenIonoModelDescr(), GetIonoChoices(), () => Params.IonoModel);
            AddChoice(models, GsgUiTranslation.ScenTropoModel(), GsgUiTranslation.ScenTropoModel(), GetTropoChoices(), () => Params.TropoModel);

            string atmosphere = GsgUiTranslation.ScenCategoryAtmospheric();
            AddInteger(atmosphere, GsgUiTranslation.ScenTemperature().CombineWithUnits(UnitsOfMeasure.TemperatureDegreesCelsius), GsgUiTranslation.ScenTemperatureDescr(), () => Params.Temperature);
            AddInteger(atmosphere, GsgUiTranslation.ScenPressure().CombineWithUnits(UnitsOfMeasure.PressureMilliBars), GsgUiTranslation.ScenPressureDescr(), () => Params.Pressure);
            AddInteger(atmosphere, GsgUiTranslation.ScenHumidity().CombineWithUnits(UnitsOfMeasure.Percents), GsgUiTranslation.ScenHumidityDescr(), () => Params.Humidity);

            AddInteger(GsgUiTranslation.ScenSubcategoryOther(), GsgUiTranslation.ScenDeltaLSF(), GsgUiTranslation.ScenDeltaLSFDescr(), () => Params.LeapSeconds);
        }

        /// <summary>
        /// The parameters are taken through a function each time, because loading a scenario
        /// replaces the parameter objects of the manager.
        /// </summary>
        private void Add(PropGridItem item, Action load, Action store)
        {
            _bindings.Add(new Binding { Load = load, Store = store });
            _gridWrapper.AddItem(item);
        }

        private void AddDouble(string category, string name, string descr, double min, double max, Func<double> get, Action<double> set)
        {
            var item = new PropGridItemDouble(category, name, descr, min, max);
            Add(item, () => item.Value = get(), () => set(item.GetDouble()));
        }

        private void AddInteger(string category, string name, string descr, Func<ParamInteger> param)
        {
            var item = new PropGridItemSInt64(category, name, descr, param().MinValue, param().MaxValue);
            Add(item, () => item.Value = (long)param().Value, () => param().Value = item.GetInt32());
        }

        /// <summary>
        /// A choice row holds the text of the parameter as the scenario file writes it.
        /// </summary>
        private PropGridItemComboBox AddChoice(string category, string name, string descr, string[] choices, Func<ScenParam> param)
        {
            var item = new PropGridItemComboBox(category, name, descr, choices);
            Add(item, () => item.Value = param().ValueToString(), () => param().StringToValue(Convert.ToString(item.Value)));
            return item;
        }

        /// <summary>
        /// The built-in models, named as the file writes them, then the antenna files beside the
        /// scenario.
        /// </summary>
        private string[] GetAntennaChoices()
        {
            var p = new ScenParamAntenna();
            var names = new List<string>();
            foreach (ScenAntennaModel model in Enum.GetValues(typeof(ScenAntennaModel)))
            {
                if (model == ScenAntennaModel.Filename)
                    continue;
                p.Value = model;
                names.Add(p.ValueToString());
            }
            names.AddRange(ScenFilesEnumerator.GetAntennaFilesNames(ScenFilePath));
            return names.ToArray();
        }

        private string[] GetIonoChoices()
        {
            var p = new ScenParamIonoModel();
            var names = new List<string>();
            foreach (var model in new[] { ScenIonoModel.On, ScenIonoModel.Off })
            {
                p.Value = model;
                names.Add(p.ValueToString());
            }
            // This listing throws, unlike the others, when the folder is missing.
            try
            {
                names.AddRange(ScenFilesEnumerator.GetIonoFilesNames(ScenFilePath));
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return names.ToArray();
        }

        private static string[] GetTropoChoices()
        {
            var p = new ScenParamTropoModel();
            return Enum.GetValues(typeof(ScenTropoModel)).Cast<ScenTropoModel>()
                .Select(model => { p.Value = model; return p.ValueToString(); }).ToArray();
        }

        #endregion

        #region Event handlers

        void OnControlEnter(object sender, EventArgs e)
        {
            OnControlEnter(sender);
        }

        void OnDurationChanged(object sender, EventArgs e)
        {
            if (LockParamsUpdate)
                return;

            _duration.OnChanged(sender);
        }

        /// <summary>
        /// Every row is written back, then read again, so a value the parameter refused shows
        /// the value it kept.
        /// </summary>
        void OnGridValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (LockParamsUpdate)
                return;

            foreach (var binding in _bindings)
                binding.Store();
            ParamsToView();
            FireParamsChanged();
        }

        #endregion

        #region Designer

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableDuration;
        private PropertyGrid propGrid;
        private BaseStationSettings baseStation;

        public GroupBox groupBoxDuration;
        public Label labelDurDays;
        public Label labelDurHours;
        public Label labelDurMinutes;
        public NumericCtrl numericDurDays;
        public NumericCtrl numericDurHours;
        public NumericCtrl numericDurMinutes;
        public RadioButton radioOnce;
        public RadioButton radioLooping;
        public RadioButton radioForever;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            groupBoxDuration = new GroupBox();
            tableDuration = new TableLayoutPanel();
            labelDurDays = new Label();
            labelDurHours = new Label();
            labelDurMinutes = new Label();
            // NumericCtrl takes the typed text when the field is left: Mono's NumericUpDown misses
            // a typed value that changes its text only once (one digit over the selected text).
            numericDurDays = new NumericCtrl();
            numericDurHours = new NumericCtrl();
            numericDurMinutes = new NumericCtrl();
            radioOnce = new RadioButton();
            radioLooping = new RadioButton();
            radioForever = new RadioButton();
            propGrid = new PropertyGrid();
            baseStation = new BaseStationSettings();
            tableLayoutPanel.SuspendLayout();
            groupBoxDuration.SuspendLayout();
            tableDuration.SuspendLayout();
            ((ISupportInitialize)numericDurDays).BeginInit();
            ((ISupportInitialize)numericDurHours).BeginInit();
            ((ISupportInitialize)numericDurMinutes).BeginInit();
            SuspendLayout();

            // tableLayoutPanel: duration on top, then the grid and the base station side by side
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.Controls.Add(groupBoxDuration, 0, 0);
            tableLayoutPanel.SetColumnSpan(groupBoxDuration, 2);
            tableLayoutPanel.Controls.Add(propGrid, 0, 1);
            tableLayoutPanel.Controls.Add(baseStation, 1, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // groupBoxDuration
            groupBoxDuration.Controls.Add(tableDuration);
            groupBoxDuration.Dock = DockStyle.Fill;
            groupBoxDuration.Name = "groupBoxDuration";
            groupBoxDuration.Text = "Duration";

            // tableDuration: days, hours, minutes, then the repeat mode
            tableDuration.AutoSize = true;
            tableDuration.ColumnCount = 6;
            for (int i = 0; i < 6; i++)
                tableDuration.ColumnStyles.Add(new ColumnStyle());
            tableDuration.Controls.Add(numericDurDays, 0, 0);
            tableDuration.Controls.Add(labelDurDays, 1, 0);
            tableDuration.Controls.Add(numericDurHours, 2, 0);
            tableDuration.Controls.Add(labelDurHours, 3, 0);
            tableDuration.Controls.Add(numericDurMinutes, 4, 0);
            tableDuration.Controls.Add(labelDurMinutes, 5, 0);
            tableDuration.Controls.Add(radioOnce, 0, 1);
            tableDuration.Controls.Add(radioLooping, 2, 1);
            tableDuration.Controls.Add(radioForever, 4, 1);
            tableDuration.SetColumnSpan(radioOnce, 2);
            tableDuration.SetColumnSpan(radioLooping, 2);
            tableDuration.SetColumnSpan(radioForever, 2);
            tableDuration.Dock = DockStyle.Fill;
            tableDuration.Name = "tableDuration";
            tableDuration.RowCount = 2;
            tableDuration.RowStyles.Add(new RowStyle());
            tableDuration.RowStyles.Add(new RowStyle());

            foreach (var numeric in new[] { numericDurDays, numericDurHours, numericDurMinutes })
            {
                numeric.Size = new Size(60, 20);
                numeric.ValueChanged += OnDurationChanged;
                numeric.Enter += OnControlEnter;
            }
            numericDurDays.Name = "numericDurDays";
            numericDurHours.Name = "numericDurHours";
            numericDurMinutes.Name = "numericDurMinutes";

            foreach (var label in new[] { labelDurDays, labelDurHours, labelDurMinutes })
            {
                label.Anchor = AnchorStyles.Left;
                label.AutoSize = true;
            }
            labelDurDays.Name = "labelDurDays";
            labelDurDays.Text = "days";
            labelDurHours.Name = "labelDurHours";
            labelDurHours.Text = "hours";
            labelDurMinutes.Name = "labelDurMinutes";
            labelDurMinutes.Text = "minutes";

            foreach (var radio in new[] { radioOnce, radioLooping, radioForever })
            {
                radio.AutoSize = true;
                radio.CheckedChanged += OnDurationChanged;
            }
            radioOnce.Name = "radioOnce";
            radioOnce.Text = "Once";
            radioLooping.Name = "radioLooping";
            radioLooping.Text = "Loop";
            radioForever.Name = "radioForever";
            radioForever.Text = "Forever";

            // propGrid
            propGrid.Dock = DockStyle.Fill;
            propGrid.Name = "propGrid";
            propGrid.ToolbarVisible = false;
            propGrid.PropertyValueChanged += OnGridValueChanged;

            // baseStation
            baseStation.Dock = DockStyle.Fill;
            baseStation.Name = "baseStation";

            // ScenUcGeneral
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "ScenUcGeneral";
            Size = new Size(1000, 500);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            groupBoxDuration.ResumeLayout(false);
            groupBoxDuration.PerformLayout();
            tableDuration.ResumeLayout(false);
            tableDuration.PerformLayout();
            ((ISupportInitialize)numericDurDays).EndInit();
            ((ISupportInitialize)numericDurHours).EndInit();
            ((ISupportInitialize)numericDurMinutes).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
