/*
 * Static helpers for TimeSpan and DateTime arithmetic, rounding, division and text conversion. The
 * Advance helpers saturate at MinValue or MaxValue instead of throwing on overflow. ToString
 * rounds through RoundTimeSpan and prints hours and minutes, adding seconds and a fraction
 * according to the resolution. TimeSpanFromString parses such text back, filling the fields from
 * left to right. Text that cannot be parsed gives the caller's default value.
 */
using System;
using System.Linq;
using TalriTiaAppUtilities.Converters;

namespace TalriTiaAppUtilities.Units {
	public static class TimeUtils {
		/// <summary>
		/// Rounds to the nearest multiple of the resolution by adding 0.5 and then truncating; a
		/// zero or negative resolution returns the input unchanged. Example: 1499 ms at a
		/// resolution of 1000 gives 1.999, which truncates to 1, so the result is 1000 ms; 1500 ms
		/// gives 2000 ms.
		/// </summary>
		public static TimeSpan RoundTimeSpan(TimeSpan time, long resolutionMilliseconds) {
			if (resolutionMilliseconds <= 0) {
				return time;
			}
			var resolutionTicks = resolutionMilliseconds * TimeSpan.TicksPerMillisecond;
			var timeRounded = ((Int64)(time.Ticks/(double)resolutionTicks + 0.5))*resolutionTicks;
			return TimeSpan.FromTicks(timeRounded);
		}

		public const long ResolutionMillisecond = 1;

		/// <summary>
		/// Returns b when the two values are equal.
		/// </summary>
		public static DateTime Max(DateTime a, DateTime b) {
			return (a > b) ? a : b;
		}

		public static DateTime Min(DateTime a, DateTime b) {
			return (a < b) ? a : b;
		}

		/// <summary>
		/// TimeSpan.Add throws OverflowException when the sum leaves the range. The result then
		/// saturates to MaxValue for a non-negative delta and to MinValue for a negative delta.
		/// </summary>
		public static TimeSpan AdvanceTimeSpan(this TimeSpan source, TimeSpan delta) {
			try {
				return source.Add(delta);
			}
			catch (OverflowException) {
				return delta.Ticks >= 0 ? TimeSpan.MaxValue : TimeSpan.MinValue;
			}
		}

		/// <summary>
		/// Delta is in seconds. Deltas beyond what TimeSpan can hold saturate before any conversion
		/// to ticks, and an overflowing sum saturates by the sign of delta.
		/// </summary>
		public static TimeSpan AdvanceTimeSpan(this TimeSpan source, double delta) {
			if (delta >= TimeSpan.MaxValue.TotalSeconds) {
				return TimeSpan.MaxValue;
			}
			if (delta <= TimeSpan.MinValue.TotalSeconds) {
				return TimeSpan.MinValue;
			}
			var advancedTime = new TimeSpan();
			try {
				advancedTime = source.Add(TimeSpanFromSeconds(delta));
			}
			catch (OverflowException) {
				advancedTime = delta >= 0 ? TimeSpan.MaxValue : TimeSpan.MinValue;
			}
			return advancedTime;
		}

		/// <summary>
		/// DateTime.AddTicks throws ArgumentOutOfRangeException when the result leaves the DateTime
		/// range. The result then clamps to MaxValue for a positive delta and to MinValue
		/// otherwise.
		/// </summary>
		public static DateTime AdvanceDateTime(this DateTime dateTime, TimeSpan delta) {
			try {
				return dateTime.AddTicks(delta.Ticks);
			}
			catch (ArgumentOutOfRangeException) {
				if (delta > TimeSpan.Zero) {
					return DateTime.MaxValue;
				}
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Math.Round rounds halves to even, so 10 ticks divided by 4 gives 2.5, which rounds to 2
		/// ticks.
		/// </summary>
		public static TimeSpan DivideTimeSpan(TimeSpan devident, double divider) {
			return TimeSpan.FromTicks((long)Math.Round(devident.Ticks/divider));
		}

		public static long DivisionRound(TimeSpan devident, TimeSpan divider) {
			TimeSpan reminder;
			return DivisionRound(devident, divider, out reminder);
		}

		/// <summary>
		/// Rounds the quotient to the nearest integer, with halves going to even. The remainder is
		/// devident minus divider times that quotient, so it is negative when the quotient was
		/// rounded up. Example: 7 s divided by 2 s gives 3.5, which rounds to 4, and the remainder
		/// is 7 s minus 8 s, which is -1 s.
		/// </summary>
		public static long DivisionRound(TimeSpan devident, TimeSpan divider, out TimeSpan reminder) {
			var quotientRounded = (long)Math.Round((double)(devident).Ticks/(divider).Ticks);
			var quotientFlooredTicks = (divider).Ticks*quotientRounded;
			var quotientFlooredTimeSpan = TimeSpan.FromTicks(quotientFlooredTicks);
			reminder = devident - quotientFlooredTimeSpan;
			return quotientRounded;
		}

		/// <summary>
		/// The remainder takes the sign of devident, so -7 s by 2 s gives -1 s. A zero divider
		/// throws DivideByZeroException.
		/// </summary>
		public static TimeSpan DivisionReminder(TimeSpan devident, TimeSpan divider) {
			return TimeSpan.FromTicks(devident.Ticks%divider.Ticks);
		}

		/// <summary>
		/// Integer division truncates toward zero. When a nonzero remainder and the divider differ
		/// in sign, the truncated quotient lies above the true one, so 1 is subtracted. Example: -7
		/// s by 2 s gives -3 with remainder -1 and a positive divider, so the result is -4.
		/// </summary>
		public static long DivisionFloor(TimeSpan devident, TimeSpan divider) {
			var division = devident.Ticks/divider.Ticks;
			var remainder = devident.Ticks%divider.Ticks;
			var correction = remainder != 0 && ((remainder < 0) != (divider < TimeSpan.Zero)) ? 1 : 0;
			return division - correction;
		}

		/// <summary>
		/// Adds 1 when a nonzero remainder has the same sign as the divider. Example: 7 s by 2 s
		/// gives 3 with remainder 1, so the result is 4; -7 s by 2 s gives -3 with remainder -1,
		/// the signs differ, and the result stays -3.
		/// </summary>
		public static long DivisionCeiling(TimeSpan devident, TimeSpan divider) {
			var division = devident.Ticks/divider.Ticks;
			var remainder = devident.Ticks%divider.Ticks;
			var correction = remainder != 0 && ((remainder < 0) == (divider < TimeSpan.Zero)) ? 1 : 0;
			return division + correction;
		}

		/// <summary>
		/// Subtracts the ticks past the last whole second, so 10:15:30.750 becomes 10:15:30.
		/// </summary>
		public static DateTime DiscardFractionalSeconds(DateTime dateTime) {
			dateTime = dateTime.AddTicks(-(dateTime.Ticks % TimeSpan.TicksPerSecond));
			return dateTime;
		}

		/// <summary>
		/// Adds half a tick before truncating, so positive inputs round to the nearest tick.
		/// Example: 1.00000006 s is 10000000.6 ticks, plus 0.5 gives 10000001.1, which truncates to
		/// 10000001.
		/// </summary>
		public static TimeSpan TimeSpanFromSeconds(double seconds) {
			return TimeSpan.FromTicks((long)(TimeSpan.TicksPerSecond * seconds + 0.5));
		}

		/// <summary>
		/// For non-negative seconds the product is already a whole number of ticks, so the result
		/// is exactly that many seconds.
		/// </summary>
		public static TimeSpan TimeSpanFromSeconds(int seconds) {
			return TimeSpan.FromTicks((long)(TimeSpan.TicksPerSecond * seconds + 0.5));
		}

		/// <summary>
		/// Whole minutes are truncated, and the leftover seconds are rounded with halves going to
		/// even; a rounded value of 60 carries into the minutes. Example: 119.6 s gives 1 minute
		/// and 59.6 s, which rounds to 60, so the result is 2 minutes and 0 seconds.
		/// </summary>
		public static void TimeSpanToMinutesAndSecondsRounded(TimeSpan time, out int minutes, out int seconds) {
			var totalMinutes = (int)(time.TotalSeconds/60);
			var remainingSeconds = time.TotalSeconds - totalMinutes*60;
			var remainingSecondsRounded = (int)Math.Round(remainingSeconds);
			if (remainingSecondsRounded >= 60) {
				totalMinutes++;
				remainingSecondsRounded -= 60;
			}
			minutes = totalMinutes;
			seconds = remainingSecondsRounded;
		}

		/// <summary>
		/// Negating TimeSpan.MinValue throws OverflowException because it has no positive
		/// counterpart.
		/// </summary>
		public static TimeSpan TimeSpanAbs(TimeSpan time) {
			return time < TimeSpan.Zero ? -time : time;
		}

		//d.ddd		0.005		1 ms
		//dd:dd.d	0.05		10 ms
		//ddd:dd.d	0.5			100 ms
		//d:dd  		5			1 sec
		//dd:dd		50			10 sec
		//ddd:dd  	500			100 sec
		//d:dd:dd  	5000		1000 sec
		//dd:dd:dd  50000		10000 sec
		//ddd:dd:dd 500000		100000 sec
		public static string ToString(double timeSeconds, long resolutionMilliseconds) {
			// Calls the TimeSpan overload with alwaysShowMilliseconds left false.
			return ToString(TimeSpan.FromSeconds(timeSeconds), resolutionMilliseconds);
		}

		/// <summary>
		/// Hours include the whole days, so 27 hours prints 27 in the hours field instead of
		/// wrapping. Example: 1 h 2 min 3.456 s at a resolution of 10 ms rounds to 3.460 s and
		/// prints 01:02:03.46.
		/// </summary>
		public static string ToString(TimeSpan time, long resolutionMilliseconds, bool alwaysShowMilliseconds = false) {
			var timeRounded = RoundTimeSpan(time, resolutionMilliseconds);
			var hours = timeRounded.Days * 24 + timeRounded.Hours;
			var str = string.Format("{0:00}:{1:00}", hours, timeRounded.Minutes);
			// At a resolution of one minute or more nothing after the minutes is printed, even
			// when alwaysShowMilliseconds is set. Below 1000 ms, a zero fraction is left out
			// unless it is forced.
			if (resolutionMilliseconds < 60000) {
				str += string.Format(":{0:00}", timeRounded.Seconds);
				if (alwaysShowMilliseconds || (resolutionMilliseconds < 1000 && timeRounded.Milliseconds > 0)) {
					if (resolutionMilliseconds < 10) {
						str += string.Format(".{0:000}", timeRounded.Milliseconds);
					} else if (resolutionMilliseconds < 100) {
						// Truncates to hundredths; the value has already been rounded to the
						// resolution.
						str += string.Format(".{0:00}", timeRounded.Milliseconds / 10);
					} else {
						str += string.Format(".{0}", timeRounded.Milliseconds / 100);
					}
				}
			}
			return str;
		}

		/// <summary>
		/// The field that the next number fills while TimeSpanFromString walks the parts.
		/// </summary>
		private enum FormatField { Hours, Minutes, Seconds, Fraction };

		/// <summary>
		/// A null str throws NullReferenceException at Trim.
		/// </summary>
		public static TimeSpan TimeSpanFromString(string str, TimeSpan defaultInterval) {
			//https://stackoverflow.com/questions/451632/what-is-the-net-timespan-iso-8601-format-string
			//99h 0-100
			//:59m 0-59
			//:59s 0-59
			//.999f 0-999	Variable length from 1 to 3. Tested "1", "12", "123", "1234" and "1 234 564"
			var trimmedStr = str.Trim();
			// Empty entries are dropped, so repeated colons collapse and 1::30 parses the same as
			// 1:30.
			var splitted = trimmedStr.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			if (splitted.Length == 0) {
				//Deserialization from empty string => default value
				return defaultInterval;
			}
			var subStrings = splitted.ToList();
			var formatField = FormatField.Hours;
			// A single number is read as seconds. Two or three numbers start at hours, so 1:30 is
			// one hour and thirty minutes, and 1:30:15 adds fifteen seconds. Four or more numbers
			// give the default.
			switch (subStrings.Count) {
				case 1:
					formatField = FormatField.Seconds;
					break;
				case 2:
				case 3:
					formatField = FormatField.Hours;
					break;
				default:
					return defaultInterval;
			}

			// A dot in the last part must split it into exactly two non-empty numbers, so 5. or
			// 5.1.2 give the default. The two numbers replace that part, which makes the fraction
			// the last field parsed.
			if (subStrings.Last().Contains('.')) {
				var fractionStrings = subStrings.Last().Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				if (fractionStrings.Length != 2) {
					return defaultInterval;
				}
				subStrings.RemoveAt(subStrings.Count - 1);
				subStrings.AddRange(fractionStrings.ToList());
			}
			var days = 0;
			var hours = 0;
			var minutes = 0;
			var seconds = 0;
			var milliseconds = 0;
			foreach (var subString in subStrings) {
				int val = 0;
				// Any part that is not an integer, or is negative, gives the default.
				if (!int.TryParse(subString, out val)) {
					return defaultInterval;
				}
				if (val < 0) {
					return defaultInterval;
				}
				switch (formatField) {
					// Hours have no upper limit; whole days are split off after the loop.
					case FormatField.Hours:
						hours = val;
						formatField = FormatField.Minutes;
						break;
					case FormatField.Minutes:
						// Minutes and seconds above 59 are rejected, not carried.
						if (val > 59) {
							return defaultInterval;
						}
						minutes = val;
						formatField = FormatField.Seconds;
						break;
					case FormatField.Seconds:
						if (val > 59) {
							return defaultInterval;
						}
						seconds = val;
						formatField = FormatField.Fraction;
						break;
					case FormatField.Fraction:
						{
							//".9" => milliseconds = 900
							//".999" => milliseconds = 999
							var valAsDouble = (double)val;
							// Scales the digits up to milliseconds, so 12 becomes 120. Values
							// above 1000 are scaled down by the digits beyond three, so 1234
							// becomes 123.4.
							if (valAsDouble < 10) {
								valAsDouble *= 100;
							}
							if (valAsDouble < 100) {
								valAsDouble *= 10;
							}
							if (valAsDouble > 1000) {
								valAsDouble /= Math.Pow(10, subString.Length - 3);
							}
							// Each leading zero moves the value down one decimal place, so 05
							// becomes 500 and then 50.
							foreach (var c in subString) {
								if (c != '0') {
									break;
								}
								valAsDouble /= 10;
							}
							// Rounds to the nearest 100 ms with halves going to even, so .45 gives
							// 400 ms. .999 gives 1000 ms, which carries into seconds, then
							// minutes, then hours.
							milliseconds = (int)Math.Round(valAsDouble / 100, 0) * 100;
							if (milliseconds >= 1000) {
								milliseconds = 0;
								seconds++;
								if (seconds == 60) {
									seconds = 0;
									minutes++;
									if (minutes == 60) {
										minutes = 0;
										hours++;
									}
								}
							}
						}
						break;
				}

			}
			// Example: 25:00:00 becomes 1 day and 1 hour.
			if (hours >= 24) {
				days = hours / 24;
				hours -= days * 24;
			}
			return new TimeSpan(days, hours, minutes, seconds, milliseconds);
		}

		/// <summary>
		/// Parses the text as a number of seconds through DblConverter.TryParse and converts it
		/// with TimeSpanFromSeconds. On failure, result is defaultValue, or zero when none is
		/// given, and the method returns false.
		/// </summary>
		public static bool TryParseSeconds(string str, out TimeSpan result, TimeSpan? defaultValue = null) {
			var valueAsDouble = 0.0;
			str = str.Trim();

			if (DblConverter.TryParse(str, ref valueAsDouble)) {
				result = TimeSpanFromSeconds(valueAsDouble);
				return true;
			}
			result = defaultValue ?? TimeSpan.Zero;
			return false;
		}

		/// <summary>
		/// Calls func only when the text parses; otherwise func is not called and the method
		/// returns false.
		/// </summary>
		public static bool TryParseSecondsApply(string str, Action<TimeSpan> func) {
			TimeSpan parsedTime;
			if (TryParseSeconds(str, out parsedTime)) {
				func(parsedTime);
				return true;
			}
			return false;
		}

	}

}
