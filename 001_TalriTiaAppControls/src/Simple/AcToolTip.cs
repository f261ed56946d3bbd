/*
 * Builds limit texts for ToolTips on NumericUpDown and TimeSpanCtrl controls, or on any control
 * with explicit bounds, and sets them through ToolTip.SetToolTip. The NumericUpDown and control
 * overloads funnel into FormatLimits(double, double, bool, int).
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace TalriTiaAppControls.Simple
{
    public class AcToolTip
    {
        public static void SetLimitsText(ToolTip tip, Control ctrl, double min, double max, int precision)
        {
            tip.SetToolTip(ctrl, FormatLimits(min, max, false, precision));
        }

        public static void SetLimitsText(ToolTip tip, NumericUpDown nud)
        {
            tip.SetToolTip(nud, FormatLimits(nud, false, nud.DecimalPlaces));
        }

        public static void SetLimitsText(ToolTip tip, Controls.TimeSpanCtrl ctrl)
        {
            tip.SetToolTip(ctrl, FormatLimits(ctrl));
        }

        public static string FormatLimits(NumericUpDown nud)
        {
            return FormatLimits(nud, false, nud.DecimalPlaces);
        }

        public static string FormatLimits(NumericUpDown nud, string descr)
        {
            // The description comes first, and the range follows on a new line.
            return descr + FormatLimits(nud, true, nud.DecimalPlaces);
        }

        public static string FormatLimits(double min, double max, bool addNewLine, int precision)
        {
            // A negative precision uses default formatting; otherwise up to precision optional
            // decimals are shown. Example: precision 2 with 0.5 and 10 gives "[0.5 : 10]".
            // InvariantCulture always uses '.' as the decimal separator.
            string sformat = precision < 0
                ? "{0}"
                : ("{0:0." + new String('#', precision) + "}");
            string low  = String.Format(CultureInfo.InvariantCulture, sformat, min);
            string high = String.Format(CultureInfo.InvariantCulture, sformat, max);
            string text = String.Format(CultureInfo.InvariantCulture, "[{0} : {1}]", low, high);
            return addNewLine ? Environment.NewLine + text : text;
        }

        public static string FormatLimits(NumericUpDown ctrl, bool addNewLine, int precision)
        {
            return FormatLimits((double) ctrl.Minimum, (double) ctrl.Maximum, addNewLine, precision);
        }

        public static string FormatLimits(Controls.TimeSpanCtrl ctrl)
        {
            // Both bounds give "a - b", only one gives ">= a" or "<= b", and neither gives an
            // empty string.
            if (ctrl.MinInterval != null && ctrl.MaxInterval != null) {
                return String.Format("{0} - {1}", ctrl.TimeIntervalToString(ctrl.MinInterval.Value), ctrl.TimeIntervalToString(ctrl.MaxInterval.Value));
            }
            if (ctrl.MinInterval != null)
                return String.Format(">= {0}", ctrl.TimeIntervalToString(ctrl.MinInterval.Value));
            if (ctrl.MaxInterval != null)
                return String.Format("<= {0}", ctrl.TimeIntervalToString(ctrl.MaxInterval.Value));
            return String.Empty;
        }

        public static void SetText(ToolTip tip, NumericUpDown nud, string descr)
        {
            tip.SetToolTip(nud, FormatLimits(nud, descr));
        }
    }
}
