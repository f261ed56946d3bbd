/*
 * Keeps the duration group of the scenario general tab in step with the duration part of the
 * owning control's Params. Localize and InitToolTips set the group's texts and tooltips,
 * ParamsToView copies days, hours, minutes and repeat mode into the controls, and OnChanged writes
 * a single changed control back. Both data paths end in UpdateControlsEnableState, and all state
 * lives in the owning control, which this class only references.
 */
namespace GsgUi.Editors.ScenarioEditor.Tabs.General;

using System.Windows.Forms;
using TalriTiaAppControls.Simple;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Translation;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using GsgUi.Translation;

internal class ScenGeneralDur
{
    private readonly ScenUcGeneral _uc;

    public ScenGeneralDur(ScenUcGeneral uc)
    {
        _uc = uc;
    }

    public void Localize()
    {
        _uc.groupBoxDuration.Text = GsgUiTranslation.ScenDuration();
        _uc.labelDurDays.Text = CommonTranslation.DateDays();
        _uc.labelDurHours.Text = CommonTranslation.TimeHours();
        _uc.labelDurMinutes.Text = CommonTranslation.TimeMinutes();
        _uc.radioLooping.Text = GsgUiTranslation.ScenDurationLoop();
        _uc.radioOnce.Text = GsgUiTranslation.ScenDurationOnce();
        _uc.radioForever.Text = GsgUiTranslation.ScenDurationForever();
    }

    public void InitToolTips()
    {
        // Each numeric tooltip text is built from that control's limits at the moment of the call.
        GlobalToolTip.Add(_uc.numericDurDays, AcToolTip.FormatLimits(_uc.numericDurDays));
        GlobalToolTip.Add(_uc.numericDurMinutes, AcToolTip.FormatLimits(_uc.numericDurMinutes));
        GlobalToolTip.Add(_uc.numericDurHours, AcToolTip.FormatLimits(_uc.numericDurHours));
        GlobalToolTip.Add(_uc.radioOnce, GsgUiTranslation.ScenDurationOnceDescr());
        GlobalToolTip.Add(_uc.radioLooping, GsgUiTranslation.ScenDurationLoopDescr());
        GlobalToolTip.Add(_uc.radioForever, GsgUiTranslation.ScenDurationForeverDescr());
    }

    public void ParamsToView()
    {
        ScenParamDuration p = _uc.Params.Duration;
        _uc.numericDurDays.Value = p.Days;
        _uc.numericDurHours.Value = p.Hours;
        _uc.numericDurMinutes.Value = p.Minutes;
        // Each radio compares against one mode, so a repeat value other than these three leaves
        // all three unchecked.
        _uc.radioOnce.Checked = p.Repeat == ScenRepeatMode.Off;
        _uc.radioLooping.Checked = p.Repeat == ScenRepeatMode.Loop;
        _uc.radioForever.Checked = p.Repeat == ScenRepeatMode.Forever;
        UpdateControlsEnableState();
    }

    /// <summary>
    /// Dispatches on which control raised the event; radio buttons fire both when checked and when
    /// unchecked, and only the checked sender writes a mode.
    /// </summary>
    public void OnChanged(object sender)
    {
        if (sender == _uc.numericDurDays)
        {
            // The numeric value is a decimal; the cast drops any fractional part.
            _uc.Params.Duration.Days = (int)_uc.numericDurDays.Value;
        }
        else if (sender == _uc.numericDurHours)
        {
            _uc.Params.Duration.Hours = (int)_uc.numericDurHours.Value;
        }
        else if (sender == _uc.numericDurMinutes)
        {
            _uc.Params.Duration.Minutes = (int)_uc.numericDurMinutes.Value;
        }
        else
        {
            if (sender == _uc.radioOnce && _uc.radioOnce.Checked)
            {
                _uc.Params.Duration.Repeat = ScenRepeatMode.Off;
            }
            else if (sender == _uc.radioLooping && _uc.radioLooping.Checked)
            {
                _uc.Params.Duration.Repeat = ScenRepeatMode.Loop;
            }
            else if (sender == _uc.radioForever && _uc.radioForever.Checked)
            {
                // Forever is applied only after a Yes. On No, ParamsToView reloads the unchanged
                // Params, so the previously selected radio is checked again.
                if (MsgBox.AskYesNo(_uc, GsgUiTranslation.TitleEdScenario(), GsgUiTranslation.MsgTextConfirmDurationForever()) == DialogResult.Yes)
                {
                    _uc.Params.Duration.Repeat = ScenRepeatMode.Forever;
                    // Switching to Forever also updates the other parameters that depend on the
                    // repeat mode.
                    ScenParamsSync.SyncDependentParams(_uc.Params);
                }
                else
                {
                    ParamsToView();
                }
            }
            // Runs for every radio event, including the one from the radio being unchecked.
            _uc.FireRefreshOtherViews();
        }
        UpdateControlsEnableState();
        _uc.FireParamsChanged();
    }

    private void UpdateControlsEnableState()
    {
        // True whenever the mode is not Forever, so the numerics and labels are disabled only in
        // Forever mode; Off or Loop leaves them enabled.
        bool isForever = _uc.Params.Duration.Repeat != ScenRepeatMode.Forever;

        _uc.numericDurDays.Enabled = _uc.numericDurHours.Enabled = _uc.numericDurMinutes.Enabled = isForever;
        _uc.labelDurDays.Enabled = _uc.labelDurHours.Enabled = _uc.labelDurMinutes.Enabled = isForever;
    }
}
