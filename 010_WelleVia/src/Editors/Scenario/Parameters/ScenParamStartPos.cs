/*
 * Holds a scenario start position as latitude, longitude and altitude, and converts it to and from
 * a six-token text line of the form "lat degN lon degE alt m". All three setters follow one rule:
 * a value outside its constant range is dropped and the old value stays. So both parsing and
 * direct assignment can leave a field unchanged without raising an error. Longitude is stored in
 * -180..180 but written in 0..360, and StringToValue maps it back.
 */
using TalriTiaAppUtilities.Converters;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamStartPos: ScenParam
    {
        public const double LatitudeMin = -90;
        public const double LatitudeMax = +90;

        public const double LongitudeMin = -180;
        public const double LongitudeMax = +180;

        public const double AltitudeMin = -1000;
        public const double AltitudeMax = 20200000;

        /// <summary>
        /// Altitude starts at 20, while latitude and longitude start at 0.
        /// </summary>
        private double _alt = 20.0;
        private double _lat;
        private double _lon;

        public double Latitude
        {
            get { return _lat;}
            set
            {
                if ((value >= LatitudeMin) && (value <= LatitudeMax))
                {
                    _lat = value;
                }
            }
        }
        public double Longitude
        {
            get { return _lon;}
            set
            {
                if ((value >= LongitudeMin) && (value <= LongitudeMax))
                {
                    _lon = value;
                }
            }
        }
        public double Altitude
        {
            get { return _alt;}
            set
            {
                if ((value >= AltitudeMin) && (value <= AltitudeMax))
                {
                    _alt = value;
                }
            }
        }
        /// <summary>
        /// Builds a new point from the current values on each read, so a point taken earlier does
        /// not follow later changes to the fields.
        /// </summary>
        public GisGeoPoint Position => new GisGeoPoint(Latitude, Longitude, Altitude);

        public ScenParamStartPos(): base("Startpos")
        {
        }

        /// <summary>
        /// Tokens are split on single spaces, so a doubled space creates an empty token and shifts
        /// the positions read. The unit tokens at indexes 3 and 5 are never checked. A parse
        /// failure returns false after earlier fields were already set; for example, a bad
        /// longitude leaves the new latitude in place.
        /// </summary>
        public override bool StringToValue(string strValue)
        {
            var values = strValue.Split(' ');
            if (values.Length < 6)
            {
                return false;
            }
            double dbl = 0;
            if (!DblConverter.TryParse(values[0], ref dbl))
            {
                return false;
            }
            // Only the exact text "degS" negates the value; any other hemisphere token, "degN"
            // included, keeps the sign as written.
            Latitude = values[1].Equals("degS") ? -dbl : dbl;
            if (!DblConverter.TryParse(values[2], ref dbl))
            {
                return false;
            }
            // Wraps longitudes written in 0..360 back into range, for example 350 becomes -10.
            Longitude = dbl > LongitudeMax ? dbl - 360.0 : dbl;
            if (!DblConverter.TryParse(values[4], ref dbl))
            {
                return false;
            }
            Altitude = dbl;
            return true;
        }
        public override string ValueToString()
        {
            string str = DblConverter.ToString(Latitude, 9, false) + @" degN ";
            // Negative longitudes are written in 0..360, for example -10 is written as 350, which
            // StringToValue turns back into -10. Latitude keeps its sign and is always tagged
            // degN.
            var lon = (Longitude >= 0.0) ? Longitude : Longitude + 360.0;
            str += DblConverter.ToString(lon, 9, false) + @" degE ";
            str += DblConverter.ToString(Altitude, 9, false) + @" m";
            return str;
        }
    }
}
