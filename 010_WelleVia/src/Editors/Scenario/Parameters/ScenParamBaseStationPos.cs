/*
 * Stores a base-station position. Each setter ignores values outside its bounds and keeps the
 * previous value. Input is six space-separated tokens. Output is latitude in degN, longitude as 0
 * to 360 degE, and elevation in metres. An empty string is written while IsOn is false.
 */
using System;
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamBaseStationPos : ScenParam
    {
        public const double LatitudeMin = -90;
        public const double LatitudeMax = 90;
        public const double LongitudeMin = -180;
        public const double LongitudeMax = 180;
        public const double ElevationMin = -1000;
        /// <summary>
        /// 20,200,000 metres.
        /// </summary>
        public const double ElevationMax = 20200 * 1000;

        public double Latitude
        {
            get
            {
                return _lat;
            }
            set
            {
                // Out-of-range values are dropped silently, leaving the old latitude.
                if (value >= LatitudeMin && value <= LatitudeMax)
                    _lat = value;
            }
        }

        public double Longitude
        {
            get
            {
                return _lon;
            }
            set
            {
                if (value >= LongitudeMin && value <= LongitudeMax)
                    _lon = value;
            }
        }

        public double Elevation
        {
            get
            {
                return _ele;
            }
            set
            {
                if (value >= ElevationMin && value <= ElevationMax)
                    _ele = value;
            }
        }

        public bool IsOn
        {
            get
            {
                return _is_on;
            }
            set
            {
                _is_on = value;
            }
        }

        private double _lat;
        private double _lon;
        /// <summary>
        /// Default elevation is 20 metres.
        /// </summary>
        private double _ele = 20;
        private bool _is_on;

        public ScenParamBaseStationPos()
            : base("BaseStationPos")
        {
        }


        public override bool StringToValue(string strValue)
        {
            // Only tokens 0, 1, 2 and 4 are read. For example, "45.5 degS 190 degE 100 m" gives
            // latitude -45.5, longitude -170 and elevation 100.
            string[] values = strValue.Split(' ');
            if (values.Length < 6)
                return false;

            double val = 0;
            
            if (!DblConverter.TryParse(values[0], ref val))
                return false;
            // Only an exact "degS" negates the value. Any other token counts as north.
            Latitude = values[1].Equals("degS") ? -val : val;

            if (!DblConverter.TryParse(values[2], ref val))
                return false;

            // Values above 180 are shifted down by 360. Above 540, the result is still out of
            // range and the setter ignores it.
            Longitude = val > LongitudeMax ? val - 360 : val;

            if (!DblConverter.TryParse(values[4], ref val))
                return false;
            Elevation = val;

            // Set even when a setter has ignored a value.
            IsOn = true;

            return true;
        }

        public override string ValueToString()
        {
            if (!IsOn)
                return string.Empty;

            string ret = DblConverter.ToString(Latitude, 9, false) + " degN ";

            // A negative longitude is written east of 0, so -170 becomes 190.
            double longitude = Longitude >= 0 ? Longitude : Longitude + 360;

            ret = ret + DblConverter.ToString(longitude, 9, false) + " degE ";
            ret = ret + DblConverter.ToString(Elevation, 9, false) + " m";
            return ret;
        }
    }
}
