using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalriTiaAppControls.Controls
{
    /// <summary>
    /// Customized NumericUpDown. Arrow buttons and the text editing box are disabled in read-only mode. 
    /// Text can be read and written as any data type from <![CDATA[byte .. deciaml]]>.
    /// </summary>
    public class NumericCtrl : NumericUpDown
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NumericCtrl()
            : base()
        {
        }

        /// <summary>
        ///  Specifies whether content should be automatically selected on control focus.
        /// </summary>
        public bool SelectAllOnEnter { get; set; }

        /// <inheritdoc />
        protected override void OnEnter(EventArgs e)
        {
            if (SelectAllOnEnter)
            {
                Select(0, Text.Length);
            }
            base.OnEnter(e);
        }

        /// <inheritdoc />
        protected override void OnValidating(CancelEventArgs e)
        {
            // The typed text is taken first. After the program has set the same text again, Mono
            // does not mark the next typing as a user edit, and Value would keep the old number.
            ValidateEditText();

            //Round the value according to precision.
            if (DecimalPlaces > 0)
            {
                // Rounds half away from zero, e.g. 1.25 with one decimal place becomes 1.3, then
                // clamps so the rounded value stays within Minimum and Maximum.
                var newValue = decimal.Round(Value, DecimalPlaces, MidpointRounding.AwayFromZero);

                newValue = Math.Min(newValue, Maximum);
                newValue = Math.Max(newValue, Minimum);

                Value = newValue;
            }

            base.OnValidating(e);
        }

        /// <summary>
        /// Set the allowed range for this control depending on value translated to decimal.
        /// </summary>
        /// <param name="min">Min allowed value.</param>
        /// <param name="max">Max allowed value.</param>
        public void SetRange(decimal min, decimal max)
        {
            // First widens the range to cover both the old and new bounds, so setting Minimum or
            // Maximum never clashes with the other bound or the current value.
            var newMaxVal = Math.Max(max, Maximum);
            var newMinVal = Math.Min(min, Minimum);

            Minimum = newMinVal;
            Maximum = newMaxVal;

            //This one should be set before new max and min, because if the current step is less than possible new range the
            //control fails to set the range. Refer to documentaion for the implicit conversion order from source Type to target type.
            if (Value < min ||
                Value > max)
            {
                // A value outside the new range is reset to the new minimum, not clamped to the
                // nearer bound.
                Value = min;
            }

            // The final narrowing is safe because the value already lies inside min and max.
            Minimum = min;
            Maximum = max;
        }

        /// <summary>
        /// Set the new value clamped to the allowed range.
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(decimal value)
        {
            decimal newValue = value;
            // Clamps instead of throwing, since assigning an out-of-range Value to NumericUpDown
            // throws.
            if (newValue > Maximum)
            {
                newValue = Maximum;
            }
            if (newValue < Minimum)
            {
                newValue = Minimum;
            }

            Value = newValue;
        }

        /// <summary>
        /// Handling of double type for current value.
        /// </summary>
        public double DoubleValue
        {
            get => (double) Value;
            set => SetDoubleValue(value);
        }

        /// <summary>
        /// Handling of double type for min value.
        /// </summary>
        public double DoubleMinimum
        {
            get => (double) Minimum;
            // Keeps the current maximum and changes only the minimum; a min above the maximum is
            // passed on to SetRange as is.
            set => SetDoubleRange(value, DoubleMaximum);
        }

        /// <summary>
        /// Handling of double type for max value.
        /// </summary>
        public double DoubleMaximum
        {
            get => (double) Maximum;
            set => SetDoubleRange(DoubleMinimum, value);
        }

        /// <summary>
        /// Set the new value depending on the double type.
        /// </summary>
        /// <param name="value"></param>
        public void SetDoubleValue(double value)
        {
            // The cast throws OverflowException for NaN, infinity or values beyond the decimal
            // range.
            SetValue((decimal) value);
        }

        /// <summary>
        /// Set the allowed range for this control depending on value translated to decimal.
        /// </summary>
        /// <param name="min">Min allowed value.</param>
        /// <param name="max">Max allowed value.</param>
        public void SetDoubleRange(double min, double max)
        {
            SetRange((decimal) min, (decimal) max);
        }

        /// <summary>
        /// Handling of integer type for current value.
        /// </summary>
        public int IntValue
        {
            // Math.Round on decimal rounds halves to even, e.g. 2.5 gives 2 and 3.5 gives 4; the
            // int cast throws if Value exceeds the int range.
            get => (int) Math.Round(Value);
            set => SetIntValue(value);
        }

        /// <summary>
        /// Handling of integer type for min value.
        /// </summary>
        public int IntMinimum
        {
            // The int cast truncates fractions and throws when the bound lies outside the int
            // range.
            get => (int) Minimum;
            set => SetIntRange(value, IntMaximum);
        }

        /// <summary>
        /// Handling of integer type for max value.
        /// </summary>
        public int IntMaximum
        {
            get => (int) Maximum;
            set => SetIntRange(IntMinimum, value);
        }

        /// <summary>
        /// Set the new value depending on the integer type.
        /// </summary>
        /// <param name="value"></param>
        public void SetIntValue(int value)
        {
            SetValue(value);
        }

        /// <summary>
        /// Set the allowed range for this control depending on value translated to integer.
        /// </summary>
        /// <param name="min">Min allowed value.</param>
        /// <param name="max">Max allowed value.</param>
        public void SetIntRange(int min, int max)
        {
            SetRange(min, max);
        }

        /// <summary>
        /// Set read-only flag.
        /// </summary>
        public new bool ReadOnly
        {
            get => base.ReadOnly;
            set
            {
                //Hide up-down buttons in read-only mode. Refer to documentation for NumericUpDown controls.
                //The .Control[0] represents the textbox.
                Controls[0].Enabled = !value;

                base.ReadOnly = value;
            }
        }

        // suppress the down arrow key if readonly is set
        public override void DownButton()
        {
            // Blocks both arrow keys and programmatic steps while read-only.
            if (ReadOnly)
            {
                return;
            }

            base.DownButton();
        }

        // suppress the up arrow key if readonly is set
        public override void UpButton()
        {
            if (ReadOnly)
            {
                return;
            }

            base.UpButton();
        }
    }
}
