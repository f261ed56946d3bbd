/*
 * Holds an immutable latitude, longitude and altitude. The three-argument constructor clamps
 * latitude to -90..90 and passes longitude through Angle.NormalizeMinus180toPlus180, while
 * altitude is stored unchanged. The Changed methods build new values through that same
 * constructor, and ToString turns the point into text.
 */
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Converters;

namespace TortaNia.BaseTypes {
    /// <summary>
    /// Read-only point in Lat-Lon-Alt (LLA) geo coordinate system.
    /// Opposed to <see cref="GisGeoPoint"/>, this one is read-only, so all the parameters 
    /// are normalized and restricted to valid ranges within constructor.
    /// </summary>
    public struct GisGeoPointConst {
        private readonly double latitude;
        private readonly double longitude;
        private readonly double altitude;

        public double Latitude {
            get { return latitude; }
        }

        public double Longitude {
            get { return longitude; }
        }

        public double Altitude {
            get { return altitude; }
        }

        /// <summary>
        /// Copies the three values as they are, without the clamping or normalizing that the
        /// three-argument constructor does.
        /// </summary>
        public GisGeoPointConst(GisGeoPoint point) {
            latitude = point.Latitude;
            longitude = point.Longitude;
            altitude = point.Altitude;
        }

        public GisGeoPointConst(double lat, double lon, double alt) {
            // Latitude is clamped, not wrapped: for example, 95 becomes 90 and -100 becomes -90,
            // while values inside the range are kept.
            if (lat > 90) {
                lat = 90;
            }
            else if (lat < -90) {
                lat = -90;
            }

            lon = Angle.NormalizeMinus180toPlus180(lon);

            latitude = lat;
            longitude = lon;
            // Altitude has no range check here, unlike in GisGeoPoint.FitInLimits.
            altitude = alt;
        }

        /// <summary>
        /// Each Changed method returns a new value and leaves this one untouched; because each goes
        /// through the three-argument constructor, the replaced coordinate is clamped or normalized
        /// too.
        /// </summary>
        public GisGeoPointConst ChangedAltitude(double alt) {
            return new GisGeoPointConst(latitude, longitude, alt);
        }

        public GisGeoPointConst ChangedLatitude(double lat) {
            return new GisGeoPointConst(lat, longitude, altitude);
        }

        public GisGeoPointConst ChangedLongitude(double lon) {
            return new GisGeoPointConst(latitude, lon, altitude);
        }

        public override string ToString() {            
            // Uses degrees-minutes-seconds in the shortest style with a tail precision of 2;
            // latitude, longitude and altitude are joined with "; ".
            GeoCoord.Format format = new GeoCoord.Format();
            format.SetOutputFormat(GeoCoord.DMS.Format.DegreesMinutesSeconds);
            format.SetStyle(GeoCoord.Format.Style.AsShortAsPossible);
            format.SetTailPrecision(2);

            GeoCoord lat = new GeoCoord(Latitude, GeoCoord.Type.Latitude);
            GeoCoord lon = new GeoCoord(Longitude, GeoCoord.Type.Longitude);

            return $"{lat.ToString(format)}; {lon.ToString(format)}; {DblConverter.ToString(altitude, 2, false)}";
        }
    }
}
