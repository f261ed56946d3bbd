/*
 * Holds the scenario duration as days, hours and minutes plus a repeat mode, and converts it to
 * and from a four-field, space-separated line. The Days, Hours and Minutes setters silently ignore
 * out-of-range values. StringToValue, ValueToString and the Duration property all read and write
 * through these fields.
 */
using System;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamDuration : ScenParam
    {
        public const int DaysMin = 0;
        public const int DaysMax = 31;
        public const int HoursMin = 0;
        public const int HoursMax = 23;
        public const int MinutesMin = 0;
        public const int MinutesMax = 59;

        public ScenRepeatMode Repeat;

        private int _days;
        private int _minutes;
        /// <summary>
        /// The one-hour default makes a fresh parameter serialize as "0 1 0" followed by the repeat
        /// digit.
        /// </summary>
        private int _hours = 1;

        public int Days
        {
            get { return _days; }
            // An out-of-range value is dropped and the previous value kept; for example, Days = 40
            // leaves Days unchanged.
            set
            {
                if (value >= DaysMin && value <= DaysMax)
                {
                    _days = value;
                }
            }
        }

        public int Hours
        {
            get { return _hours; }
            set
            {
                if (value >= HoursMin && value <= HoursMax)
                {
                    _hours = value;
                }
            }
        }

        public int Minutes
        {
            get { return _minutes; }
            set
            {
                if (value >= MinutesMin && value <= MinutesMax)
                {
                    _minutes = value;
                }
            }
        }

        public TimeSpan Duration
        {
            set
            {
                Days = value.Days;
                Hours = value.Hours;
                Minutes = value.Minutes;
                // Leftover seconds round the minutes up, so 1 h 20 min 5 s becomes 0 1 21, and a
                // zero span becomes 1 minute.
                if (value.Seconds > 0)
                {
                    Minutes += 1;
                }
                else if (Days == 0 && Hours == 0 && Minutes == 0)
                {
                    Minutes = 1;
                }
            }
            get { return new TimeSpan(_days, _hours, _minutes, 0); }
        }

        public ScenParamDuration() : base("Duration") { }

        #region Overrided methods

        /// <summary>
        /// Expects at least four fields, "days hours minutes repeat"; for example, "2 3 15 1" gives
        /// 2 days, 3 h, 15 min and Loop. Extra fields are ignored, and any repeat token other than
        /// 0 or 1 means Forever. A parse failure returns false, but fields assigned before it keep
        /// their new values.
        /// </summary>
        public override bool StringToValue(string strValue)
        {
            var fields = strValue.Split(' ');
            if (fields.Length < 4) return false;
            int result = 0;
            if (!IntConverter.TryParse(fields[0], ref result)) return false;
            Days = result;

            if (!IntConverter.TryParse(fields[1], ref result)) return false;
            Hours = result;

            if (!IntConverter.TryParse(fields[2], ref result)) return false;
            Minutes = result;

            if (fields[3].Equals("0")) Repeat = ScenRepeatMode.Off;
            else if(fields[3].Equals("1")) Repeat = ScenRepeatMode.Loop;
            else Repeat = ScenRepeatMode.Forever;
            return true;
        }

        public override string ValueToString()
        {
            // Repeat is written as 0 for Off, 1 for Loop and 2 for Forever.
            var repeat = "0";
            if (Repeat.Equals(ScenRepeatMode.Loop))
                repeat = "1";
            else if (Repeat.Equals(ScenRepeatMode.Forever))
                repeat = "2";

            return $"{Days} {Hours} {Minutes} {repeat}";
        }

        #endregion
    }
}
