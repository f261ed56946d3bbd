/*
 * Converts between a carrier's base frequency, received frequency, frequency shift, line-of-sight
 * Doppler velocity and clock drift. A context menu on the title picks which quantity the user
 * types in, and SetInputMode then enables or unlocks only the matching fields. Clicking Set
 * derives every other field from that input plus the base frequency, always passing through the
 * Doppler velocity. Both frequency combos accept either a preset band label or a typed number in
 * hertz; labels are resolved through a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TalriTiaAppControls.Controls;
using TalriTiaAppUtilities.Converters;

namespace GsgUi.Editors.Calculator
{
    class FrequenciesUi
    {
        public FrequenciesUi(FieldTupleControl ctrl)
        {
            var menu = new ContextMenuStrip();
            var menuLogic = new EditModeMenuLogic<InputMode>(menu);

            menuLogic.AddEditMode(InputMode.BaseFreqAndOffset, "Input base frequency and offset");
            menuLogic.AddEditMode(InputMode.FullAndBaseFreq, "Input frequency");
            menuLogic.AddEditMode(InputMode.LosVelocity, "Input LOS velocity");
            menuLogic.AddEditMode(InputMode.ClockDrift, "Clock drift");
            menuLogic.EditModeChanged += SetInputMode;

            ctrl.AddTitle("Frequency to LOS velocity converter", menu);
            baseFrequency = ctrl.AddComboBox<ComboBoxWithHighlight>("Base frequency, Hz");
            baseFrequency.DropDownStyle = ComboBoxStyle.DropDown;
            freqShift = ctrl.AddTextBox<TextBoxWithHighlight>("Freq shift, Hz", false);
            fullFrequency = ctrl.AddComboBox("Frequency, Hz");
            fullFrequency.DropDownStyle = ComboBoxStyle.DropDown;
            doppler = ctrl.AddTextBox<TextBoxWithHighlight>("LOS velocity (Doppler), m/s", false);
            clockDrift = ctrl.AddTextBox<TextBoxWithHighlight>("Clock drift (s/s)", false);

            // The same strings serve as combo items and as dictionary keys, so lookup in
            // GetFrequencyComboField only succeeds when the combo text matches a label exactly.
            l1FreqLabel = "L1 (1575.420 MHz)";
            l2FreqLabel = "L2 (1227.600 MHz)";
            l5FreqLabel = "L5 (1176.450 MHz)";
            freqLabelToFreqMapping.Add(l1FreqLabel, 1575.42e6);
            freqLabelToFreqMapping.Add(l2FreqLabel, 1227.6e6);
            freqLabelToFreqMapping.Add(l5FreqLabel, 1176.45e6);

            Action<ComboBox> init = (combo => 
            {
                combo.Items.Add(l1FreqLabel);
                combo.Items.Add(l2FreqLabel);
                combo.Items.Add(l5FreqLabel); 
                // Preselecting index 0 starts both combos on the L1 label, so a first click uses
                // 1575.42e6 Hz.
                combo.SelectedIndex = 0;
            });

            init(fullFrequency);
            init(baseFrequency);

            freqShift.Text = "0";
            doppler.Text = "0";
            clockDrift.Text = "0";
            propagateButton = new Button();
            propagateButton.Text = "Set";
            ctrl.AddControls(null, propagateButton, null);

            propagateButton.Click += OnPropagateButtonClick;

            // Called directly because the menu logic starts on the enum's zero value,
            // BaseFreqAndOffset, and fires EditModeChanged only on a change; without this call the
            // field states would never be applied at startup.
            SetInputMode(InputMode.BaseFreqAndOffset);
        }

        private enum InputMode
        {
            BaseFreqAndOffset,
            FullAndBaseFreq,
            LosVelocity,
            ClockDrift
        }

        /// <summary>
        /// Computes v = c·Δf/f0. Example: Δf = 1575.42 Hz at f0 = 1575.42e6 Hz gives 299792458·1e-6
        /// ≈ 299.79 m/s; a positive shift gives a positive velocity.
        /// </summary>
        private static double GetDopplerFromFreq(double baseFrequency, double freqShift)
        {
            return LightSpeed * freqShift / baseFrequency;
        }
        /// <summary>
        /// Inverse of GetDopplerFromFreq: Δf = v·f0/c, so 299.79 m/s at L1 gives back about 1575.42
        /// Hz.
        /// </summary>
        private static double GetFreqShiftFromDoppler(double baseFrequency, double dopplerMps)
        {
            return dopplerMps / LightSpeed * baseFrequency;
        }

        /// <summary>
        /// Computes v = -d·c/(d+1). Example: d = 1e-6 gives -299.792458/1.000001 ≈ -299.79 m/s. A
        /// drift of exactly -1 divides by zero.
        /// </summary>
        private static double GetDopplerFromClockDrift(double clockDrift)
        {
            return -(clockDrift * LightSpeed) / (clockDrift + 1);
        }

        /// <summary>
        /// Solving v = -d·c/(d+1) for d gives d = -v/(c+v), so the two clock-drift methods invert
        /// each other. A velocity of -c divides by zero.
        /// </summary>
        private static double GetClockDriftFromDoppler(double dopplerMps)
        {
            return -dopplerMps / (LightSpeed + dopplerMps);
        }

        /// <summary>
        /// A preset label is looked up first; any other text, including a previously written
        /// numeric result, is parsed with DblConverter.ParseThrowable.
        /// </summary>
        private double GetFrequencyComboField(ComboBox combo)
        {
            double result;
            if (!freqLabelToFreqMapping.TryGetValue(combo.Text, out result))
            {
                result = DblConverter.ParseThrowable(combo.Text);
            }
            return result;
        }

        private void OnPropagateButtonClick(object sender, EventArgs e)
        {
            // Every mode needs the base frequency, so it is read before branching.
            var baseFreq = GetFrequencyComboField(baseFrequency);
            if (inputMode == InputMode.FullAndBaseFreq)
            {
                var freq = GetFrequencyComboField(fullFrequency);
                // Example: a received 1575.43e6 Hz against the L1 base gives a 10000 Hz shift and
                // about 1902.94 m/s.
                var freqShfit = freq - baseFreq;
                var dopplerMps = GetDopplerFromFreq(baseFreq, freqShfit);
                doppler.Text = dopplerMps.ToString();
                freqShift.Text = freqShfit.ToString();
                clockDrift.Text = GetClockDriftFromDoppler(dopplerMps).ToString();
            }
            else if (inputMode == InputMode.BaseFreqAndOffset)
            {
                var freqShfit = double.Parse(freqShift.Text);
                var dopplerMps = GetDopplerFromFreq(baseFreq, freqShfit);
                doppler.Text = dopplerMps.ToString();
                // The received frequency is written back as a plain number rather than a preset
                // label, so the next read of this combo goes through parsing instead of the
                // dictionary.
                fullFrequency.Text = (baseFreq + freqShfit).ToString();
                clockDrift.Text = GetClockDriftFromDoppler(dopplerMps).ToString();
            }
            else if (inputMode == InputMode.LosVelocity)
            {
                var dopplerMps = double.Parse(doppler.Text);
                var freqShfit = GetFreqShiftFromDoppler(baseFreq, dopplerMps);
                fullFrequency.Text = (baseFreq + freqShfit).ToString();
                freqShift.Text = freqShfit.ToString();
                clockDrift.Text = GetClockDriftFromDoppler(dopplerMps).ToString();
            }
            else if (inputMode == InputMode.ClockDrift)
            {
                var clockDriftVal = double.Parse(clockDrift.Text);
                var dopplerMps = GetDopplerFromClockDrift(clockDriftVal);
                var freqShfit = GetFreqShiftFromDoppler(baseFreq, dopplerMps);
                doppler.Text = dopplerMps.ToString();
                fullFrequency.Text = (baseFreq + freqShfit).ToString();
                freqShift.Text = freqShfit.ToString();
            }
            else
            {
                // Reached only if an InputMode member exists without a matching branch.
                throw new NotImplementedException("Not supported enum value " + inputMode);
            }
        }

        /// <summary>
        /// Only FullAndBaseFreq lets the user edit the received-frequency combo. The base frequency
        /// stays enabled in all four modes. Each text box is writable only in its own mode; the
        /// combos use Enabled while the text boxes use ReadOnly.
        /// </summary>
        private void SetInputMode(InputMode inputMode)
        {
            this.inputMode = inputMode;
            fullFrequency.Enabled = inputMode == InputMode.FullAndBaseFreq;
            baseFrequency.Enabled = inputMode == InputMode.FullAndBaseFreq || inputMode == InputMode.BaseFreqAndOffset ||
                inputMode == InputMode.LosVelocity || inputMode == InputMode.ClockDrift;
            freqShift.ReadOnly = (inputMode != InputMode.BaseFreqAndOffset);
            doppler.ReadOnly = (inputMode != InputMode.LosVelocity);
            clockDrift.ReadOnly = (inputMode != InputMode.ClockDrift);
        }

		readonly ComboBox fullFrequency, baseFrequency;
        readonly TextBox freqShift, doppler, clockDrift;
        readonly Button propagateButton;
        InputMode inputMode;
        const double LightSpeed = 299792458.0;

        readonly string l1FreqLabel, l2FreqLabel, l5FreqLabel;

        /// <summary>
        /// Maps each preset label to its frequency in Hz; filled in the constructor.
        /// </summary>
        Dictionary<string, double> freqLabelToFreqMapping = new Dictionary<string, double>();
    }
}
