/*
 * A spin control that edits a TimeSpan as text: the arrow buttons add or subtract a step, typed
 * text is parsed back when focus is lost or validation runs, and the result is clamped to the
 * optional MinInterval and MaxInterval. The display mode sets both the text resolution and the
 * default step. IntervalChanged is raised by the Interval setter, the arrow buttons and committed
 * edits.
 */
using System;
using TalriTiaAppUtilities.Units;

namespace TalriTiaAppControls.Controls
{
	public partial class TimeSpanCtrl : System.Windows.Forms.UpDownBase
	{
		public event EventHandler IntervalChanged;

		public TimeSpan Interval
		{
			get { return this.timeSpan; }
			set
			{
				this.timeSpan = value;
				this.TimeToText();
				this.NotifyIntervalChanged();
			}
		}

		public double Seconds
		{
			get { return this.timeSpan.TotalSeconds; }
			set
			{
				// Unlike Interval, this setter does not clamp to the limits and does not raise
				// IntervalChanged.
				this.timeSpan = TimeUtils.TimeSpanFromSeconds(value);
				this.TimeToText();
			}
		}

		public double? Step
		{
			get { return this.step; }
			set { this.step = value; }
		}

		public Mode DisplayMode
		{
			get { return this.mode; }
			set
			{
				this.mode = value;
				this.TimeToText();
			}
		}

		public TimeSpan? MinInterval
		{
			get { return this.min; }
			set { this.min = value; }
		}

		public TimeSpan? MaxInterval
		{
			get { return this.max; }
			set { this.max = value; }
		}

		private TimeSpan timeSpan = new TimeSpan(0);
		private Mode mode;
		private double? step;
		private TimeSpan? min;
		private TimeSpan? max;

		public TimeSpanCtrl()
		{
			this.InitializeComponent();
			this.TimeToText();
		}

		public override void UpButton()
		{
			// Upward steps are only clamped to MaxInterval/MinInterval, so repeated presses stop
			// at the maximum.
			this.timeSpan = this.GetLimitedTimeSpan(
				this.timeSpan + TimeUtils.TimeSpanFromSeconds(this.GetStepSeconds()));
			this.TimeToText();
			this.NotifyIntervalChanged();
		}

		public override void DownButton()
		{
			var newTimeSpan = this.timeSpan;
			newTimeSpan -= TimeUtils.TimeSpanFromSeconds(this.GetStepSeconds());
			// A step that would go below zero is ignored entirely rather than clamped to zero,
			// e.g. 0.5 s with a 1 s step stays at 0.5 s.
			if (newTimeSpan.TotalSeconds < 0)
			{
				return;
			}

			this.timeSpan = this.GetLimitedTimeSpan(newTimeSpan);
			this.TimeToText();
			this.NotifyIntervalChanged();
		}

		protected override void UpdateEditText()
		{
			// 矢印ボタンを押したときにテキストボックスを編集状態にしない。
			TimeToText();
		}

		protected override void ValidateEditText()
		{
			this.TextToTime();
			this.TimeToText();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			this.DoValidationIfNeeded();
			base.OnLostFocus(e);
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			this.DoValidationIfNeeded();
			base.OnValidating(e);
		}

		private void DoValidationIfNeeded()
		{
			// Only text the user typed is parsed, so focus loss after arrow presses or
			// programmatic changes leaves the value alone.
			if (this.UserEdit)
			{
				this.ValidateEditText();
				this.NotifyIntervalChanged();
			}
		}

		private void NotifyIntervalChanged()
		{
			if (this.IntervalChanged != null)
			{
				this.IntervalChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnTextBoxKeyPress(object source, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' ||
				e.KeyChar == '\b')
			{
				base.OnTextBoxKeyPress(source, e);
				return;
			}

			// Only digits and the separators of the time text can be typed; Enter and Backspace
			// were let through above.
			var OkChars = "0123456789:.";

			if (OkChars.IndexOf(e.KeyChar) < 0)
			{
				e.Handled = true;
				return;
			}

			base.OnTextBoxKeyPress(source, e);
		}

		private void TimeToText()
		{
			var text = this.TimeIntervalToString(this.timeSpan);
			// Marking the change as programmatic keeps UpDownBase from treating the new text as a
			// user edit.
			this.UserEdit = false;
			this.ChangingText = true;
			this.Text = text;
		}

		public string TimeIntervalToString(TimeSpan timeSpan)
		{
			return TimeUtils.ToString(timeSpan, this.GetResolutionMs(), false);
		}

		private void TextToTime()
		{
			var prevVal = this.timeSpan;
			var text = this.Text;
			// The previous value is passed along with the text, and the parsed result is clamped
			// like button steps.
			this.timeSpan = this.GetLimitedTimeSpan(
				TimeUtils.TimeSpanFromString(text, prevVal));
		}

		private TimeSpan GetLimitedTimeSpan(TimeSpan time)
		{
			if (this.min.HasValue && time < this.min.Value)
			{
				return this.min.Value;
			}
			if (this.max.HasValue && time > this.max.Value)
			{
				return this.max.Value;
			}
			return time;
		}

		private int GetResolutionMs()
		{
			// Resolution in milliseconds: 100 gives tenths of a second, 60000 whole minutes.
			switch (this.mode)
			{
				default:
				case Mode.HourMinuteSecond100Ms:
					return 100;
				case Mode.HourMinute:
					return 60 * 1000;
			}
		}

		private double GetStepSeconds()
		{
			// An explicit Step overrides the mode default of 1 s or 60 s.
			if (this.step.HasValue) { return this.step.Value; }

			switch (this.mode)
			{
				case Mode.HourMinuteSecond100Ms:
					return 1.0;
				default:
				case Mode.HourMinute:
					return 60.0;
			}
		}

		public enum Mode
		{
			HourMinuteSecond100Ms,
			HourMinute
		}
	}
}
