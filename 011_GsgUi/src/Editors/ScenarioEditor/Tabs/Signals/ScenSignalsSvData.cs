/*
 * Connects the scenario editor's GNSS signals tab to its parameter object, in both directions.
 * Setup methods set the control texts, tooltips and numeric limits. DataToView and the per-system
 * Update methods copy `_uc.Params` into the controls. OnChanged sends each control event to a
 * handler, which writes the new value into `Params` and then redraws that system's controls. The
 * `onChangedHandlerDisabled` flag is shared by all of these: it is set while controls are filled
 * from code, so OnChanged ignores the events that filling raises. OnParametersInitialized must run
 * after `_uc.Params` exists, because it subscribes to that object's pre-save event.
 */
using System;
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Translation;
using TalriTiaAppUtilities.Units;
using WelleVia.Editors.Scenario;
using WelleVia.Utils.Parameters;
using GsgUi.Editors.ScenarioEditor;

namespace GsgUi.Editors.ScenarioEditor.Tabs.Signals
{
    /// <summary>
    /// Holds no scenario data of its own. It reads and writes every value through the user
    /// control's `Params` object and updates that control's child controls.
    /// </summary>
    internal class ScenSignalsSvData
    {
        /// <summary>
        /// The owning signals user control. It provides both the child controls and the `Params`
        /// object that every method here reads and changes.
        /// </summary>
        private readonly ScenUcSignals _uc;
        /// <summary>
        /// While true, OnChanged returns at once. DataToView and RunUpdateView set it around code
        /// that assigns control values, so those assignments are not treated as user edits.
        /// </summary>
        private bool onChangedHandlerDisabled;

        /// <summary>
        /// Only stores the control. `Params` is not touched here, so it can still be unset at
        /// construction time.
        /// </summary>
        public ScenSignalsSvData(ScenUcSignals uc)
        {
            _uc = uc;
        }

        /// <summary>
        /// Sets every caption from the translation helpers. Group, system and signal labels come
        /// from the GNSS and GsgUi translations, and the Auto boxes share the common Auto text.
        /// </summary>
        public void Localize()
        {
            _uc.signalsGroupBox.Text = GsgUi.Translation.GsgUiTranslation.ScenSignalsGnss();
            _uc.signalsLabelGps.Text = WelleVia.Translation.GnssTranslation.GPS();
            _uc.signalsLabelGlonass.Text = WelleVia.Translation.GnssTranslation.GLONASS();
            _uc.signalsLabelGalileo.Text = WelleVia.Translation.GnssTranslation.GALILEO();
            _uc.signalsLabelBeidou.Text = WelleVia.Translation.GnssTranslation.BEIDOU();
            _uc.signalsLabelSbas.Text = WelleVia.Translation.GnssTranslation.SBAS();
            _uc.signalsLabelQzss.Text = WelleVia.Translation.GnssTranslation.QZSS();
            _uc.signalsLabelIrnss.Text = WelleVia.Translation.GnssTranslation.IRNSS();
            _uc.signalsGpsAuto.Text = CommonTranslation.Auto();
            _uc.signalsGlonassAuto.Text = CommonTranslation.Auto();
            _uc.signalsGalileoAuto.Text = CommonTranslation.Auto();
            _uc.signalsBeidouAuto.Text = CommonTranslation.Auto();
            _uc.signalsQzssAuto.Text = CommonTranslation.Auto();
            _uc.signalsIrnssAuto.Text = CommonTranslation.Auto();
            _uc.signalsGpsL1CA.Text = WelleVia.Translation.GnssTranslation.GPSL1CA();
            _uc.signalsGpsL1P.Text = WelleVia.Translation.GnssTranslation.GPSL1P();
            _uc.signalsGpsL1C.Text = WelleVia.Translation.GnssTranslation.GPSL1C();
            _uc.signalsGpsL2C.Text = WelleVia.Translation.GnssTranslation.GPSL2C();
            _uc.signalsGpsL2P.Text = WelleVia.Translation.GnssTranslation.GPSL2P();
            _uc.signalsGpsL5.Text = WelleVia.Translation.GnssTranslation.GPSL5();
            _uc.signalsGpsPseudoY.Text = WelleVia.Translation.GnssTranslation.GPSPY();
            _uc.signalsGlonassL1.Text = WelleVia.Translation.GnssTranslation.GLONASSL1();
            _uc.signalsGlonassL2.Text = WelleVia.Translation.GnssTranslation.GLONASSL2();
            _uc.signalsGalileoE1.Text = WelleVia.Translation.GnssTranslation.GALILEOE1();
            _uc.signalsGalileoE5a.Text = WelleVia.Translation.GnssTranslation.GALILEOE5a();
            _uc.signalsGalileoE5b.Text = WelleVia.Translation.GnssTranslation.GALILEOE5b();
            _uc.signalsGalileoE6.Text = WelleVia.Translation.GnssTranslation.GALILEOE6();
            _uc.signalsBeidouB1.Text = WelleVia.Translation.GnssTranslation.BEIDOUB1();
            _uc.signalsBeidouB2.Text = WelleVia.Translation.GnssTranslation.BEIDOUB2();
            _uc.signalsBeidouB1C.Text = WelleVia.Translation.GnssTranslation.BEIDOUB1C();
            _uc.signalsBeidouB2a.Text = WelleVia.Translation.GnssTranslation.BEIDOUB2a();
            _uc.signalsBeidouB3.Text = WelleVia.Translation.GnssTranslation.BEIDOUB3();
            _uc.signalsQzssL1CA.Text = WelleVia.Translation.GnssTranslation.QZSSL1CA();
            _uc.signalsQzssL1SAIF.Text = WelleVia.Translation.GnssTranslation.QZSSL1SAIF();
            _uc.signalsQzssL2C.Text = WelleVia.Translation.GnssTranslation.QZSSL2C();
            _uc.signalsQzssL5.Text = WelleVia.Translation.GnssTranslation.QZSSL5();
            _uc.signalsIrnssL5.Text = WelleVia.Translation.GnssTranslation.IRNSSL5();
            _uc.signalsSbasL1.Text = WelleVia.Translation.GnssTranslation.SBASL1SBAS();
            _uc.signalsSbasL5.Text = WelleVia.Translation.GnssTranslation.SBASL5SBAS();
            // The elevation mask caption is the translated label joined with the degrees unit,
            // because the value typed in the numeric box is in degrees.
            _uc.labelElevMask.Text = UnitsUtils.CombineWithUnits(GsgUi.Translation.GsgUiTranslation.ScenSignElevationMask(), UnitsOfMeasure.Degrees);
        }

        /// <summary>
        /// Tooltips here cover four kinds of control. The Auto boxes for GPS, GLONASS, Galileo and
        /// BeiDou get a tooltip; the QZSS and IRNSS Auto boxes get none in this method. Count
        /// spinners get the per-system description with limits added by `AcToolTip.FormatLimits`.
        /// System labels, including SBAS, which has no spinner, get the same description without
        /// limits.
        /// </summary>
        public void InitToolTips()
        {
            GlobalToolTip.Add(_uc.signalsGpsAuto, GsgUi.Translation.GsgUiTranslation.ScenSignAutoDescr());
            GlobalToolTip.Add(_uc.signalsGlonassAuto, GsgUi.Translation.GsgUiTranslation.ScenSignAutoDescr());
            GlobalToolTip.Add(_uc.signalsGalileoAuto, GsgUi.Translation.GsgUiTranslation.ScenSignAutoDescr());
            GlobalToolTip.Add(_uc.signalsBeidouAuto, GsgUi.Translation.GsgUiTranslation.ScenSignAutoDescr());
            // `ScenSignalsCountDescr` is a format string whose placeholder takes the translated
            // system name. For example, the GPS spinner's tooltip is that text with the GPS name
            // inserted, plus the limit text.
            GlobalToolTip.Add(_uc.signalsGpsCount, AcToolTip.FormatLimits(_uc.signalsGpsCount, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.GPS())));
            GlobalToolTip.Add(_uc.signalsGlonassCount, AcToolTip.FormatLimits(_uc.signalsGlonassCount, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.GLONASS())));
            GlobalToolTip.Add(_uc.signalsGalileoCount, AcToolTip.FormatLimits(_uc.signalsGalileoCount, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.GALILEO())));
            GlobalToolTip.Add(_uc.signalsBeidouCount, AcToolTip.FormatLimits(_uc.signalsBeidouCount, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.BEIDOU())));
            GlobalToolTip.Add(_uc.signalsQzssCount, AcToolTip.FormatLimits(_uc.signalsQzssCount, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.QZSS())));
            GlobalToolTip.Add(_uc.signalsIrnssCount, AcToolTip.FormatLimits(_uc.signalsIrnssCount, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.IRNSS())));
            GlobalToolTip.Add(_uc.signalsLabelGps, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.GPS()));
            GlobalToolTip.Add(_uc.signalsLabelGlonass, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.GLONASS()));
            GlobalToolTip.Add(_uc.signalsLabelGalileo, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.GALILEO()));
            GlobalToolTip.Add(_uc.signalsLabelBeidou, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.BEIDOU()));
            GlobalToolTip.Add(_uc.signalsLabelSbas, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.SBAS()));
            GlobalToolTip.Add(_uc.signalsLabelQzss, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.QZSS()));
            GlobalToolTip.Add(_uc.signalsLabelIrnss, string.Format(GsgUi.Translation.GsgUiTranslation.ScenSignalsCountDescr(), WelleVia.Translation.GnssTranslation.IRNSS()));
            GlobalToolTip.Add(_uc.numericElevationMask, AcToolTip.FormatLimits(_uc.numericElevationMask, GsgUi.Translation.GsgUiTranslation.ScenSignElevationMaskDescr()));
            GlobalToolTip.Add(_uc.labelElevMask, GsgUi.Translation.GsgUiTranslation.ScenSignElevationMaskDescr());
        }

        /// <summary>
        /// Count spinners start at 0, so the negative Auto value is never placed in a spinner. The
        /// Update methods show `DefValue` instead while Auto is on. Each maximum comes from the
        /// matching parameter's `MaxValue`.
        /// </summary>
        public void SetNumericRanges()
        {
            _uc.signalsGpsCount.Minimum = 0;
            _uc.signalsGpsCount.Maximum = _uc.Params.SignalsGps.MaxValue;
            _uc.signalsGlonassCount.Minimum = 0;
            _uc.signalsGlonassCount.Maximum = _uc.Params.SignalsGlonass.MaxValue;
            _uc.signalsGalileoCount.Minimum = 0;
            _uc.signalsGalileoCount.Maximum = _uc.Params.SignalsGalileo.MaxValue;
            _uc.signalsBeidouCount.Minimum = 0;
            _uc.signalsBeidouCount.Maximum = _uc.Params.SignalsBeidou.MaxValue;
            _uc.signalsQzssCount.Minimum = 0;
            _uc.signalsQzssCount.Maximum = _uc.Params.SignalsQzss.MaxValue;
            _uc.signalsIrnssCount.Minimum = 0;
            _uc.signalsIrnssCount.Maximum = _uc.Params.SignalsIrnss.MaxValue;
            // The elevation mask parameter is a double and the control's limits are decimal, so
            // both bounds are cast. Both bounds come from the parameter, not from fixed numbers.
            _uc.numericElevationMask.Minimum = (decimal)_uc.Params.ElevationMask.MinValue;
            _uc.numericElevationMask.Maximum = (decimal)_uc.Params.ElevationMask.MaxValue;
        }

        /// <summary>
        /// Each call adds one more subscription to `OnPrepareSaving`, so calling it twice on the
        /// same `Params` would run the validation twice before a save.
        /// </summary>
        public void OnParametersInitialized()
        {
            _uc.Params.OnPrepareSaving += MakeValidationAndCorrection;
        }

        /// <summary>
        /// `SignalsGps.Value` holds two things: a negative value means Auto, and zero or more is an
        /// explicit satellite count. For example, -1 shows the spinner with `DefValue`, disabled,
        /// with Auto checked. A value of 5 with L1CA on shows 5, enabled, with Auto unchecked. A
        /// value of 5 with no GPS signal selected shows 5 but disabled. Each signal box is checked
        /// when its parameter is above zero.
        /// </summary>
        private void UpdateGpsSignalsView()
        {
            _uc.signalsGpsCount.Value = _uc.Params.SignalsGps.Value >= 0 ? _uc.Params.SignalsGps.Value : _uc.Params.SignalsGps.DefValue;
            _uc.signalsGpsCount.Enabled = _uc.Params.SignalsGps.Value >= 0 && _uc.Params.HasGpsSignals();
            _uc.signalsGpsAuto.Checked = _uc.Params.SignalsGps.Value < 0;
            _uc.signalsGpsL1CA.Checked = _uc.Params.GpsL1CA.Value > 0;
            _uc.signalsGpsL1P.Checked = _uc.Params.GpsL1P.Value > 0;
            _uc.signalsGpsL1C.Checked = _uc.Params.GpsL1C.Value > 0;
            _uc.signalsGpsL2P.Checked = _uc.Params.GpsL2P.Value > 0;
            _uc.signalsGpsL2C.Checked = _uc.Params.GpsL2C.Value > 0;
            _uc.signalsGpsL5.Checked = _uc.Params.GpsL5.Value > 0;
            // Pseudo-Y depends on the P-code boxes set just above, so it must come after them. It
            // is enabled only while L1P or L2P is checked.
            _uc.signalsGpsPseudoY.Enabled = _uc.signalsGpsL1P.Checked || _uc.signalsGpsL2P.Checked;
            // When Pseudo-Y is enabled, its box simply mirrors the parameter.
            if (_uc.signalsGpsPseudoY.Enabled)
                _uc.signalsGpsPseudoY.Checked = _uc.Params.GpsPseudoY.Value > 0;
            else
            {
                // This branch also changes data, not only the view. With neither P-code signal
                // selected, `GpsPseudoY` is forced to 0, so a refresh can clear a stored Pseudo-Y
                // choice.
                _uc.signalsGpsPseudoY.Checked = false;
                _uc.Params.GpsPseudoY.Value = 0;
            }
        }

        /// <summary>
        /// Same count/Auto encoding as GPS. A negative `SignalsGlonass` means Auto and shows
        /// `DefValue` in a disabled spinner. The L1 and L2 boxes follow their parameters, with any
        /// value above zero meaning selected.
        /// </summary>
        private void UpdateGlonassSignalsView()
        {
            _uc.signalsGlonassCount.Value = _uc.Params.SignalsGlonass.Value >= 0 ? _uc.Params.SignalsGlonass.Value : _uc.Params.SignalsGlonass.DefValue;
            _uc.signalsGlonassCount.Enabled = _uc.Params.SignalsGlonass.Value >= 0 && _uc.Params.HasGlonassSignals();
            _uc.signalsGlonassAuto.Checked = _uc.Params.SignalsGlonass.Value < 0;
            _uc.signalsGlonassL1.Checked = _uc.Params.GlonassL1.Value > 0;
            _uc.signalsGlonassL2.Checked = _uc.Params.GlonassL2.Value > 0;
        }

        /// <summary>
        /// Same count/Auto encoding for Galileo. The spinner is enabled only when the count is zero
        /// or more and at least one of E1, E5a, E5b or E6 is selected.
        /// </summary>
        private void UpdateGalileoSignalsView()
        {
            _uc.signalsGalileoCount.Value = _uc.Params.SignalsGalileo.Value >= 0 ? _uc.Params.SignalsGalileo.Value : _uc.Params.SignalsGalileo.DefValue;
            _uc.signalsGalileoCount.Enabled = _uc.Params.SignalsGalileo.Value >= 0 && _uc.Params.HasGalileoSignals();
            _uc.signalsGalileoAuto.Checked = _uc.Params.SignalsGalileo.Value < 0;
            _uc.signalsGalileoE1.Checked = _uc.Params.GalileoE1.Value > 0;
            _uc.signalsGalileoE5a.Checked = _uc.Params.GalileoE5a.Value > 0;
            _uc.signalsGalileoE5b.Checked = _uc.Params.GalileoE5b.Value > 0;
            _uc.signalsGalileoE6.Checked = _uc.Params.GalileoE6.Value > 0;
        }

        /// <summary>
        /// Same pattern for BeiDou, across five signal boxes (B1, B2, B1C, B2a, B3), with no
        /// dependent options like the GPS Pseudo-Y.
        /// </summary>
        private void UpdateBeidouSignalsView()
        {
            _uc.signalsBeidouCount.Value = _uc.Params.SignalsBeidou.Value >= 0 ? _uc.Params.SignalsBeidou.Value : _uc.Params.SignalsBeidou.DefValue;
            _uc.signalsBeidouCount.Enabled = _uc.Params.SignalsBeidou.Value >= 0 && _uc.Params.HasBeidouSignals();
            _uc.signalsBeidouAuto.Checked = _uc.Params.SignalsBeidou.Value < 0;
            _uc.signalsBeidouB1.Checked = _uc.Params.BeidouB1.Value > 0;
            _uc.signalsBeidouB2.Checked = _uc.Params.BeidouB2.Value > 0;
            _uc.signalsBeidouB1C.Checked = _uc.Params.BeidouB1C.Value > 0;
            _uc.signalsBeidouB2a.Checked = _uc.Params.BeidouB2a.Value > 0;
            _uc.signalsBeidouB3.Checked = _uc.Params.BeidouB3.Value > 0;
        }

        /// <summary>
        /// Same pattern for QZSS across its four signal boxes. A negative count shows `DefValue`
        /// and ticks the Auto box.
        /// </summary>
        private void UpdateQzssSignalsView()
        {
            _uc.signalsQzssCount.Value = _uc.Params.SignalsQzss.Value >= 0 ? _uc.Params.SignalsQzss.Value : _uc.Params.SignalsQzss.DefValue;
            _uc.signalsQzssCount.Enabled = _uc.Params.SignalsQzss.Value >= 0 && _uc.Params.HasQzssSignals();
            _uc.signalsQzssAuto.Checked = _uc.Params.SignalsQzss.Value < 0;
            _uc.signalsQzssL1CA.Checked = _uc.Params.QzssL1CA.Value > 0;
            _uc.signalsQzssL1SAIF.Checked = _uc.Params.QzssL1SAIF.Value > 0;
            _uc.signalsQzssL2C.Checked = _uc.Params.QzssL2C.Value > 0;
            _uc.signalsQzssL5.Checked = _uc.Params.QzssL5.Value > 0;
        }

        /// <summary>
        /// IRNSS has a single L5 signal, so its spinner is enabled only when the count is zero or
        /// more and that one signal is on.
        /// </summary>
        private void UpdateIrnssSignalsView()
        {
            _uc.signalsIrnssCount.Value = _uc.Params.SignalsIrnss.Value >= 0 ? _uc.Params.SignalsIrnss.Value : _uc.Params.SignalsIrnss.DefValue;
            _uc.signalsIrnssCount.Enabled = _uc.Params.SignalsIrnss.Value >= 0 && _uc.Params.HasIrnssSignals();
            _uc.signalsIrnssAuto.Checked = _uc.Params.SignalsIrnss.Value < 0;
            _uc.signalsIrnssL5.Checked = _uc.Params.IrnssL5.Value > 0;
        }

        /// <summary>
        /// SBAS has no count or Auto control. The chosen satellites are shown as text, and the L1
        /// and L5 boxes are enabled only when at least one SBAS satellite is set. The boxes still
        /// mirror their parameters while disabled, so a stored selection stays visible.
        /// </summary>
        private void UpdateSbasSignalsView()
        {
            _uc.signalsSbasSatellites.Text = _uc.Params.SignalsSbas.ValueToString();
            _uc.signalsSbasL1.Enabled = _uc.Params.SignalsSbas.SatellitesCount > 0;
            _uc.signalsSbasL5.Enabled = _uc.Params.SignalsSbas.SatellitesCount > 0;
            _uc.signalsSbasL1.Checked = _uc.Params.SbasL1.Value > 0;
            _uc.signalsSbasL5.Checked = _uc.Params.SbasL5.Value > 0;
        }

        /// <summary>
        /// Redraws the whole tab from `Params`. Every assignment happens with the flag set, so the
        /// controls' change events reach OnChanged and are ignored, and no handler rewrites
        /// `Params` while the view is being filled.
        /// </summary>
        public void DataToView()
        {
            DisableOnChangedHandler();
            UpdateGpsSignalsView();
            UpdateGlonassSignalsView();
            UpdateGalileoSignalsView();
            UpdateBeidouSignalsView();
            UpdateQzssSignalsView();
            UpdateIrnssSignalsView();
            UpdateSbasSignalsView();
            // Converted from double to decimal for the numeric control. It is set after the signal
            // sections and before the flag is cleared, like the others.
            _uc.numericElevationMask.Value = (decimal)_uc.Params.ElevationMask.Value;
            EnableOnChangedHandler();
        }

        /// <summary>
        /// Sets the flag that makes OnChanged ignore events until EnableOnChangedHandler runs.
        /// </summary>
        private void DisableOnChangedHandler()
        {
            onChangedHandlerDisabled = true;
        }

        /// <summary>
        /// Clears the flag so OnChanged again handles control events.
        /// </summary>
        private void EnableOnChangedHandler()
        {
            onChangedHandlerDisabled = false;
        }

        /// <summary>
        /// One handler shared by every editable control. It finds the right action by comparing
        /// `sender` by reference with each control. The checks are not chained with `else`, but a
        /// sender can equal at most one of these controls, so at most one action runs. Events from
        /// controls not listed here do nothing.
        /// </summary>
        public void OnChanged(object sender, EventArgs e)
        {
            if (onChangedHandlerDisabled)
                return;
            if (sender == _uc.numericElevationMask) OnChangedElevationMask();
            if (sender == _uc.signalsGpsCount) OnChangedGpsCount();
            if (sender == _uc.signalsGlonassCount) OnChangedGlonassCount();
            if (sender == _uc.signalsGalileoCount) OnChangedGalileoCount();
            if (sender == _uc.signalsBeidouCount) OnChangedBeidouCount();
            if (sender == _uc.signalsQzssCount) OnChangedQzssCount();
            if (sender == _uc.signalsIrnssCount) OnChangedIrnssCount();
            if (sender == _uc.signalsGpsAuto) OnChangedGpsAuto();
            if (sender == _uc.signalsGlonassAuto) OnChangedGlonassAuto();
            if (sender == _uc.signalsGalileoAuto) OnChangedGalileoAuto();
            if (sender == _uc.signalsBeidouAuto) OnChangedBeidouAuto();
            if (sender == _uc.signalsQzssAuto) OnChangedQzssAuto();
            if (sender == _uc.signalsIrnssAuto) OnChangedIrnssAuto();
            if (sender == _uc.signalsGpsL1CA) OnChangedGpsL1CA();
            if (sender == _uc.signalsGpsL1P) OnChangedGpsL1P();
            if (sender == _uc.signalsGpsL1C) OnChangedGpsL1C();
            if (sender == _uc.signalsGpsL2C) OnChangedGpsL2C();
            if (sender == _uc.signalsGpsL2P) OnChangedGpsL2P();
            if (sender == _uc.signalsGpsL5) OnChangedGpsL5();
            if (sender == _uc.signalsGpsPseudoY) OnChangedGpsPseudoY();
            if (sender == _uc.signalsGlonassL1) OnChangedGlonassL1();
            if (sender == _uc.signalsGlonassL2) OnChangedGlonassL2();
            if (sender == _uc.signalsGalileoE1) OnChangedGalileoE1();
            if (sender == _uc.signalsGalileoE5a) OnChangedGalileoE5a();
            if (sender == _uc.signalsGalileoE5b) OnChangedGalileoE5b();
            if (sender == _uc.signalsGalileoE6) OnChangedGalileoE6();
            if (sender == _uc.signalsBeidouB1) OnChangedBeidouB1();
            if (sender == _uc.signalsBeidouB2) OnChangedBeidouB2();
            if (sender == _uc.signalsBeidouB1C) OnChangedBeidouB1C();
            if (sender == _uc.signalsBeidouB2a) OnChangedBeidouB2a();
            if (sender == _uc.signalsBeidouB3) OnChangedBeidouB3();
            if (sender == _uc.signalsQzssL1CA) OnChangedQzssL1CA();
            if (sender == _uc.signalsQzssL1SAIF) OnChangedQzssL1SAIF();
            if (sender == _uc.signalsQzssL2C) OnChangedQzssL2C();
            if (sender == _uc.signalsQzssL5) OnChangedQzssL5();
            if (sender == _uc.signalsIrnssL5) OnChangedIrnssL5();
            if (sender == _uc.signalsSbasL1) OnChangedSbasL1();
            if (sender == _uc.signalsSbasL5) OnChangedSbasL5();
        }

        /// <summary>
        /// Runs one view update with events suppressed, so the control assignments it makes do not
        /// loop back through OnChanged into the handlers.
        /// </summary>
        private void RunUpdateView(Action updateViewMethod)
        {
            DisableOnChangedHandler();
            updateViewMethod();
            EnableOnChangedHandler();
        }

        /// <summary>
        /// Writes the spinner value, then keeps the count and the signal set consistent. For
        /// example, a count of 0 clears every GPS signal; the refresh then unticks all boxes and
        /// disables the spinner. A count of 6 with no signal selected turns on L1CA, so a nonzero
        /// count always has at least one signal.
        /// </summary>
        public void OnChangedGpsCount()
        {
            _uc.Params.SignalsGps.Value = (int)_uc.signalsGpsCount.Value;
            if (_uc.Params.SignalsGps.Value == 0)
                _uc.Params.ClearAllGpsSignals();
            else if (!_uc.Params.HasGpsSignals())
                _uc.Params.GpsL1CA.Value = 1;
            RunUpdateView(UpdateGpsSignalsView);
        }

        /// <summary>
        /// Ticking Auto stores -1 and makes sure at least L1CA is on. Unticking stores the
        /// spinner's current value, which is `DefValue` while Auto was on. If that value is 0, 8 is
        /// used instead, so leaving Auto never produces an empty count.
        /// </summary>
        public void OnChangedGpsAuto()
        {
            _uc.Params.SignalsGps.Value = _uc.signalsGpsAuto.Checked ? -1 : (int)_uc.signalsGpsCount.Value;
            if (_uc.signalsGpsAuto.Checked && !_uc.Params.HasGpsSignals())
                _uc.Params.GpsL1CA.Value = 1;
            if (!_uc.signalsGpsAuto.Checked && _uc.Params.SignalsGps.Value == 0)
                _uc.Params.SignalsGps.Value = 8;
            RunUpdateView(UpdateGpsSignalsView);
        }

        /// <summary>
        /// Shared step after any GPS signal box changes. It keeps two rules: a selected signal with
        /// count 0 raises the count to 8, and no selected signal sets the count to 0 and clears
        /// Auto. For example, with Auto on (-1), unticking the last signal fails the first check
        /// (the count is -1, not 0) and passes the second, giving count 0. The Auto assignments
        /// here run before RunUpdateView sets the flag, so any change event they raise passes
        /// through OnChanged.
        /// </summary>
        private void OnChangedGpsSignals()
        {
            if (_uc.Params.HasGpsSignals() && _uc.Params.SignalsGps.Value == 0)
            {
                _uc.signalsGpsAuto.Checked = false;
                _uc.Params.SignalsGps.Value = 8;
            }
            if (!_uc.Params.HasGpsSignals())
            {
                _uc.signalsGpsAuto.Checked = false;
                _uc.Params.SignalsGps.Value = 0;
            }
            RunUpdateView(UpdateGpsSignalsView);
        }

        /// <summary>
        /// Stores the L1CA box as 1 or 0, then applies the shared count rules.
        /// </summary>
        public void OnChangedGpsL1CA()
        {
            _uc.Params.GpsL1CA.Value = _uc.signalsGpsL1CA.Checked ? 1 : 0;
            OnChangedGpsSignals();
        }

        /// <summary>
        /// Stores the L1C box as 1 or 0, then applies the shared count rules.
        /// </summary>
        public void OnChangedGpsL1C()
        {
            _uc.Params.GpsL1C.Value = _uc.signalsGpsL1C.Checked ? 1 : 0;
            OnChangedGpsSignals();
        }

        /// <summary>
        /// Stores the L2C box as 1 or 0, then applies the shared count rules.
        /// </summary>
        public void OnChangedGpsL2C()
        {
            _uc.Params.GpsL2C.Value = _uc.signalsGpsL2C.Checked ? 1 : 0;
            OnChangedGpsSignals();
        }

        /// <summary>
        /// Besides storing L1P, this updates Pseudo-Y availability at once. Pseudo-Y is cleared in
        /// both the control and `Params` when neither P-code signal remains. The shared step then
        /// redraws with the same rule.
        /// </summary>
        public void OnChangedGpsL1P()
        {
            _uc.Params.GpsL1P.Value = _uc.signalsGpsL1P.Checked ? 1 : 0;
            _uc.signalsGpsPseudoY.Enabled = _uc.signalsGpsL1P.Checked || _uc.signalsGpsL2P.Checked;
            if (!_uc.signalsGpsPseudoY.Enabled)
            {
                _uc.signalsGpsPseudoY.Checked = false;
                _uc.Params.GpsPseudoY.Value = 0;
            }
            OnChangedGpsSignals();
        }

        /// <summary>
        /// A `ScenSignalsCounts` built from the current parameters decides whether L2P may change.
        /// When `EnableGpsL2P` returns false, the box is set back to what `IsEnabledGpsL2P` reports
        /// before anything is stored. The stored value then follows the corrected box, and Pseudo-Y
        /// availability is rechecked as for L1P.
        /// </summary>
        public void OnChangedGpsL2P()
        {
            var sc = new ScenSignalsCounts(_uc.Params);
            if (!sc.EnableGpsL2P(_uc.signalsGpsL2P.Checked))
                _uc.signalsGpsL2P.Checked = sc.IsEnabledGpsL2P();
            _uc.Params.GpsL2P.Value = _uc.signalsGpsL2P.Checked ? 1 : 0;
            _uc.signalsGpsPseudoY.Enabled = _uc.signalsGpsL1P.Checked || _uc.signalsGpsL2P.Checked;
            if (!_uc.signalsGpsPseudoY.Enabled)
            {
                _uc.signalsGpsPseudoY.Checked = false;
                _uc.Params.GpsPseudoY.Value = 0;
            }
            OnChangedGpsSignals();
        }

        /// <summary>
        /// Pseudo-Y is checked with `ScenSignalsCounts` the same way as L2P, but it has no effect
        /// on the satellite count. It skips the shared GPS step and triggers no view refresh.
        /// </summary>
        public void OnChangedGpsPseudoY()
        {
            var sc = new ScenSignalsCounts(_uc.Params);
            if (!sc.EnableGpsPseudoY(_uc.signalsGpsPseudoY.Checked))
                _uc.signalsGpsPseudoY.Checked = sc.IsEnabledGpsPseudoY();
            _uc.Params.GpsPseudoY.Value = _uc.signalsGpsPseudoY.Checked ? 1 : 0;
        }

        /// <summary>
        /// Stores the L5 box as 1 or 0, then applies the shared count rules.
        /// </summary>
        public void OnChangedGpsL5()
        {
            _uc.Params.GpsL5.Value = _uc.signalsGpsL5.Checked ? 1 : 0;
            OnChangedGpsSignals();
        }

        /// <summary>
        /// Same count handling as GPS. A count of 0 clears every GLONASS signal, and a nonzero
        /// count with nothing selected turns on L1.
        /// </summary>
        public void OnChangedGlonassCount()
        {
            _uc.Params.SignalsGlonass.Value = (int)_uc.signalsGlonassCount.Value;
            if (_uc.Params.SignalsGlonass.Value == 0)
                _uc.Params.ClearAllGlonassSignals();
            else if (!_uc.Params.HasGlonassSignals())
                _uc.Params.GlonassL1.Value = 1;
            RunUpdateView(UpdateGlonassSignalsView);
        }

        /// <summary>
        /// Ticking Auto stores -1 and makes sure L1 is on. Unticking takes the spinner value, and a
        /// value of 0 becomes 8.
        /// </summary>
        public void OnChangedGlonassAuto()
        {
            _uc.Params.SignalsGlonass.Value = _uc.signalsGlonassAuto.Checked ? -1 : (int)_uc.signalsGlonassCount.Value;
            if (_uc.signalsGlonassAuto.Checked && !_uc.Params.HasGlonassSignals())
                _uc.Params.GlonassL1.Value = 1;
            if (!_uc.signalsGlonassAuto.Checked && _uc.Params.SignalsGlonass.Value == 0)
                _uc.Params.SignalsGlonass.Value = 8;
            RunUpdateView(UpdateGlonassSignalsView);
        }

        /// <summary>
        /// The same two rules as the GPS step: a selected signal with count 0 raises the count to
        /// 8, and no selected signal sets the count to 0 and clears Auto.
        /// </summary>
        private void OnChangedGlonassSignals()
        {
            if (_uc.Params.HasGlonassSignals() && _uc.Params.SignalsGlonass.Value == 0)
            {
                _uc.signalsGlonassAuto.Checked = false;
                _uc.Params.SignalsGlonass.Value = 8;
            }
            if (!_uc.Params.HasGlonassSignals())
            {
                _uc.signalsGlonassAuto.Checked = false;
                _uc.Params.SignalsGlonass.Value = 0;
            }
            RunUpdateView(UpdateGlonassSignalsView);
        }

        /// <summary>
        /// Stores the L1 box as 1 or 0, then applies the GLONASS count rules.
        /// </summary>
        public void OnChangedGlonassL1()
        {
            _uc.Params.GlonassL1.Value = _uc.signalsGlonassL1.Checked ? 1 : 0;
            OnChangedGlonassSignals();
        }

        /// <summary>
        /// L2 goes through the `ScenSignalsCounts` check (`EnableGloL2`). A refused change sets the
        /// box back to `IsEnabledGlonassL2` before the value is stored.
        /// </summary>
        public void OnChangedGlonassL2()
        {
            var sc = new ScenSignalsCounts(_uc.Params);
            if (!sc.EnableGloL2(_uc.signalsGlonassL2.Checked))
                _uc.signalsGlonassL2.Checked = sc.IsEnabledGlonassL2();
            _uc.Params.GlonassL2.Value = _uc.signalsGlonassL2.Checked ? 1 : 0;
            OnChangedGlonassSignals();
        }

        /// <summary>
        /// Same count handling, with E1 as the signal turned on when a nonzero count has none
        /// selected.
        /// </summary>
        public void OnChangedGalileoCount()
        {
            _uc.Params.SignalsGalileo.Value = (int)_uc.signalsGalileoCount.Value;
            if (_uc.Params.SignalsGalileo.Value == 0)
                _uc.Params.ClearAllGalileoSignals();
            else if (!_uc.Params.HasGalileoSignals())
                _uc.Params.GalileoE1.Value = 1;
            RunUpdateView(UpdateGalileoSignalsView);
        }

        /// <summary>
        /// Ticking Auto stores -1 and makes sure E1 is on. Unticking with a resulting count of 0
        /// falls back to 8.
        /// </summary>
        public void OnChangedGalileoAuto()
        {
            _uc.Params.SignalsGalileo.Value = _uc.signalsGalileoAuto.Checked ? -1 : (int)_uc.signalsGalileoCount.Value;
            if (_uc.signalsGalileoAuto.Checked && !_uc.Params.HasGalileoSignals())
                _uc.Params.GalileoE1.Value = 1;
            if (!_uc.signalsGalileoAuto.Checked && _uc.Params.SignalsGalileo.Value == 0)
                _uc.Params.SignalsGalileo.Value = 8;
            RunUpdateView(UpdateGalileoSignalsView);
        }

        /// <summary>
        /// The same rules as the other systems: count 0 with signals selected becomes 8, and no
        /// signals means count 0 with Auto cleared.
        /// </summary>
        private void OnChangedGalileoSignals()
        {
            if (_uc.Params.HasGalileoSignals() && _uc.Params.SignalsGalileo.Value == 0)
            {
                _uc.signalsGalileoAuto.Checked = false;
                _uc.Params.SignalsGalileo.Value = 8;
            }
            if (!_uc.Params.HasGalileoSignals())
            {
                _uc.signalsGalileoAuto.Checked = false;
                _uc.Params.SignalsGalileo.Value = 0;
            }
            RunUpdateView(UpdateGalileoSignalsView);
        }

        /// <summary>
        /// Stores the E1 box as 1 or 0, then applies the Galileo count rules.
        /// </summary>
        public void OnChangedGalileoE1()
        {
            _uc.Params.GalileoE1.Value = _uc.signalsGalileoE1.Checked ? 1 : 0;
            OnChangedGalileoSignals();
        }

        /// <summary>
        /// Stores the E5a box as 1 or 0, then applies the Galileo count rules.
        /// </summary>
        public void OnChangedGalileoE5a()
        {
            _uc.Params.GalileoE5a.Value = _uc.signalsGalileoE5a.Checked ? 1 : 0;
            OnChangedGalileoSignals();
        }

        /// <summary>
        /// Stores the E5b box as 1 or 0, then applies the Galileo count rules.
        /// </summary>
        public void OnChangedGalileoE5b()
        {
            _uc.Params.GalileoE5b.Value = _uc.signalsGalileoE5b.Checked ? 1 : 0;
            OnChangedGalileoSignals();
        }

        /// <summary>
        /// Stores the E6 box as 1 or 0, then applies the Galileo count rules.
        /// </summary>
        public void OnChangedGalileoE6()
        {
            _uc.Params.GalileoE6.Value = _uc.signalsGalileoE6.Checked ? 1 : 0;
            OnChangedGalileoSignals();
        }

        /// <summary>
        /// Same count handling, with B1 as the signal turned on when a nonzero count has none
        /// selected.
        /// </summary>
        public void OnChangedBeidouCount()
        {
            _uc.Params.SignalsBeidou.Value = (int)_uc.signalsBeidouCount.Value;
            if (_uc.Params.SignalsBeidou.Value == 0)
                _uc.Params.ClearAllBeidouSignals();
            else if (!_uc.Params.HasBeidouSignals())
                _uc.Params.BeidouB1.Value = 1;
            RunUpdateView(UpdateBeidouSignalsView);
        }

        /// <summary>
        /// Ticking Auto stores -1 and makes sure B1 is on. Unticking with a resulting count of 0
        /// falls back to 8.
        /// </summary>
        public void OnChangedBeidouAuto()
        {
            _uc.Params.SignalsBeidou.Value = _uc.signalsBeidouAuto.Checked ? -1 : (int)_uc.signalsBeidouCount.Value;
            if (_uc.signalsBeidouAuto.Checked && !_uc.Params.HasBeidouSignals())
                _uc.Params.BeidouB1.Value = 1;
            if (!_uc.signalsBeidouAuto.Checked && _uc.Params.SignalsBeidou.Value == 0)
                _uc.Params.SignalsBeidou.Value = 8;
            RunUpdateView(UpdateBeidouSignalsView);
        }

        /// <summary>
        /// The same consistency rules, applied to BeiDou's five signal parameters.
        /// </summary>
        private void OnChangedBeidouSignals()
        {
            if (_uc.Params.HasBeidouSignals() && _uc.Params.SignalsBeidou.Value == 0)
            {
                _uc.signalsBeidouAuto.Checked = false;
                _uc.Params.SignalsBeidou.Value = 8;
            }
            if (!_uc.Params.HasBeidouSignals())
            {
                _uc.signalsBeidouAuto.Checked = false;
                _uc.Params.SignalsBeidou.Value = 0;
            }
            RunUpdateView(UpdateBeidouSignalsView);
        }

        /// <summary>
        /// Stores the B1 box as 1 or 0, then applies the BeiDou count rules.
        /// </summary>
        public void OnChangedBeidouB1()
        {
            _uc.Params.BeidouB1.Value = _uc.signalsBeidouB1.Checked ? 1 : 0;
            OnChangedBeidouSignals();
        }

        /// <summary>
        /// Stores the B2 box as 1 or 0, then applies the BeiDou count rules.
        /// </summary>
        public void OnChangedBeidouB2()
        {
            _uc.Params.BeidouB2.Value = _uc.signalsBeidouB2.Checked ? 1 : 0;
            OnChangedBeidouSignals();
        }

        /// <summary>
        /// Stores the B1C box as 1 or 0, then applies the BeiDou count rules.
        /// </summary>
        public void OnChangedBeidouB1C()
        {
            _uc.Params.BeidouB1C.Value = _uc.signalsBeidouB1C.Checked ? 1 : 0;
            OnChangedBeidouSignals();
        }

        /// <summary>
        /// Stores the B2a box as 1 or 0, then applies the BeiDou count rules.
        /// </summary>
        public void OnChangedBeidouB2a()
        {
            _uc.Params.BeidouB2a.Value = _uc.signalsBeidouB2a.Checked ? 1 : 0;
            OnChangedBeidouSignals();
        }

        /// <summary>
        /// Stores the B3 box as 1 or 0, then applies the BeiDou count rules.
        /// </summary>
        public void OnChangedBeidouB3()
        {
            _uc.Params.BeidouB3.Value = _uc.signalsBeidouB3.Checked ? 1 : 0;
            OnChangedBeidouSignals();
        }

        /// <summary>
        /// Same count handling, with L1CA as the signal turned on when a nonzero count has none
        /// selected.
        /// </summary>
        public void OnChangedQzssCount()
        {
            _uc.Params.SignalsQzss.Value = (int)_uc.signalsQzssCount.Value;
            if (_uc.Params.SignalsQzss.Value == 0)
                _uc.Params.ClearAllQzssSignals();
            else if (!_uc.Params.HasQzssSignals())
                _uc.Params.QzssL1CA.Value = 1;
            RunUpdateView(UpdateQzssSignalsView);
        }

        /// <summary>
        /// Differs from the 8-based systems. Unticking Auto with a resulting count of 0 uses
        /// `SignalsQzss.MaxValue`, the same bound that SetNumericRanges gives the spinner.
        /// </summary>
        public void OnChangedQzssAuto()
        {
            _uc.Params.SignalsQzss.Value = _uc.signalsQzssAuto.Checked ? -1 : (int)_uc.signalsQzssCount.Value;
            if (_uc.signalsQzssAuto.Checked && !_uc.Params.HasQzssSignals())
                _uc.Params.QzssL1CA.Value = 1;
            if (!_uc.signalsQzssAuto.Checked && _uc.Params.SignalsQzss.Value == 0)
                _uc.Params.SignalsQzss.Value = _uc.Params.SignalsQzss.MaxValue;
            RunUpdateView(UpdateQzssSignalsView);
        }

        /// <summary>
        /// A selected signal with count 0 raises the count to `MaxValue`, not 8. No selected signal
        /// still gives count 0 with Auto cleared.
        /// </summary>
        private void OnChangedQzssSignals()
        {
            if (_uc.Params.HasQzssSignals() && _uc.Params.SignalsQzss.Value == 0)
            {
                _uc.signalsQzssAuto.Checked = false;
                _uc.Params.SignalsQzss.Value = _uc.Params.SignalsQzss.MaxValue;
            }
            if (!_uc.Params.HasQzssSignals())
            {
                _uc.signalsQzssAuto.Checked = false;
                _uc.Params.SignalsQzss.Value = 0;
            }
            RunUpdateView(UpdateQzssSignalsView);
        }

        /// <summary>
        /// Stores the L1CA box as 1 or 0, then applies the QZSS count rules.
        /// </summary>
        public void OnChangedQzssL1CA()
        {
            _uc.Params.QzssL1CA.Value = _uc.signalsQzssL1CA.Checked ? 1 : 0;
            OnChangedQzssSignals();
        }

        /// <summary>
        /// Stores the L1SAIF box as 1 or 0, then applies the QZSS count rules.
        /// </summary>
        public void OnChangedQzssL1SAIF()
        {
            _uc.Params.QzssL1SAIF.Value = _uc.signalsQzssL1SAIF.Checked ? 1 : 0;
            OnChangedQzssSignals();
        }

        /// <summary>
        /// Stores the L2C box as 1 or 0, then applies the QZSS count rules.
        /// </summary>
        public void OnChangedQzssL2C()
        {
            _uc.Params.QzssL2C.Value = _uc.signalsQzssL2C.Checked ? 1 : 0;
            OnChangedQzssSignals();
        }

        /// <summary>
        /// Stores the L5 box as 1 or 0, then applies the QZSS count rules.
        /// </summary>
        public void OnChangedQzssL5()
        {
            _uc.Params.QzssL5.Value = _uc.signalsQzssL5.Checked ? 1 : 0;
            OnChangedQzssSignals();
        }

        /// <summary>
        /// Same count handling. L5 is the only IRNSS signal, so a count of 0 clears it and any
        /// nonzero count turns it on.
        /// </summary>
        public void OnChangedIrnssCount()
        {
            _uc.Params.SignalsIrnss.Value = (int)_uc.signalsIrnssCount.Value;
            if (_uc.Params.SignalsIrnss.Value == 0)
                _uc.Params.ClearAllIrnssSignals();
            else if (!_uc.Params.HasIrnssSignals())
                _uc.Params.IrnssL5.Value = 1;
            RunUpdateView(UpdateIrnssSignalsView);
        }

        /// <summary>
        /// As with QZSS, unticking Auto with a resulting count of 0 falls back to
        /// `SignalsIrnss.MaxValue`.
        /// </summary>
        public void OnChangedIrnssAuto()
        {
            _uc.Params.SignalsIrnss.Value = _uc.signalsIrnssAuto.Checked ? -1 : (int)_uc.signalsIrnssCount.Value;
            if (_uc.signalsIrnssAuto.Checked && !_uc.Params.HasIrnssSignals())
                _uc.Params.IrnssL5.Value = 1;
            if (!_uc.signalsIrnssAuto.Checked && _uc.Params.SignalsIrnss.Value == 0)
                _uc.Params.SignalsIrnss.Value = _uc.Params.SignalsIrnss.MaxValue;
            RunUpdateView(UpdateIrnssSignalsView);
        }

        /// <summary>
        /// Because L5 is the only signal, this either gives a zero count a value (`MaxValue`) when
        /// L5 is on, or sets the count to 0 and clears Auto when L5 is off.
        /// </summary>
        private void OnChangedIrnssSignals()
        {
            if (_uc.Params.HasIrnssSignals() && _uc.Params.SignalsIrnss.Value == 0)
            {
                _uc.signalsIrnssAuto.Checked = false;
                _uc.Params.SignalsIrnss.Value = _uc.Params.SignalsIrnss.MaxValue;
            }
            if (!_uc.Params.HasIrnssSignals())
            {
                _uc.signalsIrnssAuto.Checked = false;
                _uc.Params.SignalsIrnss.Value = 0;
            }
            RunUpdateView(UpdateIrnssSignalsView);
        }

        /// <summary>
        /// Stores the L5 box as 1 or 0, then applies the IRNSS count rules.
        /// </summary>
        public void OnChangedIrnssL5()
        {
            _uc.Params.IrnssL5.Value = _uc.signalsIrnssL5.Checked ? 1 : 0;
            OnChangedIrnssSignals();
        }

        /// <summary>
        /// SBAS has no count to reconcile, so the shared step only redraws the SBAS section with
        /// events suppressed.
        /// </summary>
        private void OnChangedSbasSignals()
        {
            RunUpdateView(UpdateSbasSignalsView);
        }

        /// <summary>
        /// Stores the SBAS L1 box as 1 or 0. Whether the box can be used depends on the satellite
        /// count shown by the refresh.
        /// </summary>
        public void OnChangedSbasL1()
        {
            _uc.Params.SbasL1.Value = _uc.signalsSbasL1.Checked ? 1 : 0;
            OnChangedSbasSignals();
        }

        /// <summary>
        /// Stores the SBAS L5 box as 1 or 0, then redraws the SBAS section.
        /// </summary>
        public void OnChangedSbasL5()
        {
            _uc.Params.SbasL5.Value = _uc.signalsSbasL5.Checked ? 1 : 0;
            OnChangedSbasSignals();
        }

        /// <summary>
        /// Converts the decimal control value back to the double parameter. No refresh follows,
        /// because nothing else on the tab depends on the mask.
        /// </summary>
        public void OnChangedElevationMask()
        {
            _uc.Params.ElevationMask.Value = (double)_uc.numericElevationMask.Value;
        }

        /// <summary>
        /// Subscribed to `OnPrepareSaving`. It lets `Params` validate and correct the signal
        /// settings first, then redraws the whole tab so the controls show any corrected values
        /// before the save goes ahead.
        /// </summary>
        private void MakeValidationAndCorrection()
        {
            _uc.Params.MakeSignalsValidationAndCorrection();
            DataToView();
        }
    }
}
