/*
 * Holds a scenario start time plus an NTP synchronisation flag, and converts them to and from a
 * text line "M/d/yyyy H:m:s flag". Every date stored through Value has its whole seconds removed,
 * so the time is kept at minute resolution apart from any fractional second. Parsing reports
 * failure by logging the exception and returning false. ValueToString always writes the third
 * token, so its output parses under the three-token format.
 */
using System;
using System.Globalization;
using TalriTiaAppUtilities.ObnevelLog;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamStartTime : ScenParam
    {
        private DateTime _dt;
        private bool ntpSync;

        public DateTime Value
        {
            get { return _dt; }
            // Subtracts the seconds part only, for example 12:34:56.250 becomes 12:34:00.250; the
            // milliseconds remain but ValueToString never writes them.
            set { _dt = value.AddSeconds(-value.Second); }
        }

        public bool NtpSync
        {
            get { return ntpSync; }
            set { ntpSync = value; }
        }

        public ScenParamStartTime() : base("StartTime")
        {
            // Defaults to the local time one month before now, with seconds cleared.
            _dt = DateTime.Now.AddSeconds(-DateTime.Now.Second).AddMonths(-1);
        }

        public override bool StringToValue(string strValue)
        {
            try
            {
                /* NTP SYNC 
                 * parameter is added her. 
                 * 
                 * Previous format of line 
                 * 05/01/2012 12:00:00
                 * 
                 * Expected new format is:
                 * 05/01/2012 12:00:00 1
                 * or
                 * 05/01/2012 12:00:00 0
                 */

                var strValueTrimmed = strValue.Trim();
                // Splitting on spaces and tabs with empty entries removed lets any run of
                // whitespace separate the tokens.
                var values = strValueTrimmed.Split(new[] { ' ', '\t' },
                    StringSplitOptions.RemoveEmptyEntries);
                if (values.Length < 2)
                {
                    throw new FormatException("Wrong format of StartDate line");
                }

                if (values.Length >= 2)
                {
                    // Parsing is culture-independent and accepts one- or two-digit month, day,
                    // hour, minute and second, for example "5/1/2012 9:5:0".
                    Value = DateTime.ParseExact(values[0] + ' ' + values[1], "M/d/yyyy H:m:s",
                        CultureInfo.InvariantCulture);

                    // A missing third token leaves NtpSync at its earlier value; when the token is
                    // present, only "0" or "1" is accepted.
                    if (values.Length >= 3)
                    {
                        if (values[2] == "0")
                        {
                            ntpSync = false;
                        }
                        else if (values[2] == "1")
                        {
                            ntpSync = true;
                        }
                        else
                        {
                            throw new FormatException("Wrong format of StartDate line");
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure ends up here and is logged rather than rethrown, including a null
                // input or a date that does not parse. A bad flag that follows a good date still
                // leaves the new date in place.
                Log.Error(ex);
            }
            return false;
        }

        public override string ValueToString()
        {
            // Writes zero-padded 24-hour fields followed by "1" or "0", for example "05/01/2012
            // 12:00:00 1".
            string str = Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            str += " ";
            str += (ntpSync ? "1" : "0");
            return str;
        }
    }
}
