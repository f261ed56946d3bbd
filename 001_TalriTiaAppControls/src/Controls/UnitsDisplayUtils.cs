/*
 * Copies a ValueDescription's limits and default value into a NumericUpDown or a TimeSpanCtrl. The
 * NumericUpDown also gets the description's precision. When a ToolTip is given, limit text is
 * added for the control.
 */
using TalriTiaAppControls.Simple;
using TalriTiaAppUtilities.Units;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    public static class UnitsDisplayUtils
    {
        public static void ConfigureNumericControl(NumericUpDown ctrl, ValueDescription valueDesc, ToolTip toolTip = null)
        {
            ctrl.DecimalPlaces = valueDesc.Precision;
            // Each limit is converted to double and then to decimal. Value is set after both
            // limits so it is checked against the new range, because NumericUpDown rejects a Value
            // outside Minimum..Maximum.
            ctrl.Minimum = (decimal)(double)valueDesc.MinValue;
            ctrl.Maximum = (decimal)(double)valueDesc.MaxValue;
            ctrl.Value = (decimal)(double)valueDesc.DefaultValue;

            if (toolTip != null)
                AcToolTip.SetLimitsText(toolTip, ctrl);
        }

        public static void ConfigureTimeSpanControl(TimeSpanCtrl ctrl, ValueDescription valueDesc, ToolTip toolTip = null)
        {
            // MinValue, MaxValue and DefaultValue are each converted through
            // TimeUtils.TimeSpanFromSeconds. Both limits are set before Interval.
            ctrl.MinInterval = TalriTiaAppUtilities.Units.TimeUtils.TimeSpanFromSeconds(valueDesc.MinValue);
            ctrl.MaxInterval = TalriTiaAppUtilities.Units.TimeUtils.TimeSpanFromSeconds(valueDesc.MaxValue);
            ctrl.Interval = TalriTiaAppUtilities.Units.TimeUtils.TimeSpanFromSeconds(valueDesc.DefaultValue);

            // Without a tooltip, no limit text is set.
            if (toolTip != null)
                AcToolTip.SetLimitsText(toolTip, ctrl);
        }
    }
}
