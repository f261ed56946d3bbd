using TalriTiaAppUtilities.Common;
using System;

namespace TortaNia.BaseTypes {
    /// <summary>
    /// Describes a point in the mean sea level coordinate system
    /// </summary>
    public class GisGeoPoint : ICloneable {
        /// <summary>
        /// Shared mutable instance: fields are public, so a caller that edits Default changes it
        /// for every other user.
        /// </summary>
        public static readonly GisGeoPoint Default = new GisGeoPoint(0.0, 0.0, 0.0);

        /// <summary>
        /// Latitude in degrees
        /// </summary>
        public double Latitude;

        /// <summary>
        /// Longitude in degrees
        /// </summary>
        public double Longitude;

        /// <summary>
        /// Altitude in meters above the nominal waterline level
        /// </summary>
        public double Altitude;

        public const double LatitudeMin = -90.0;
        public const double LatitudeMax = +90.0;
        public const double LongitudeMin = -180.0;
        public const double LongitudeMax = +180.0;
        public const double AltitudeMin = -1000.0;
        public const double AltitudeMax = +20.2e6;

        public GisGeoPoint() {
        }

        public GisGeoPoint(GisGeoPoint other) {
            Latitude = other.Latitude;
            Longitude = other.Longitude;
            Altitude = other.Altitude;
        }

        public GisGeoPoint(double latitude, double longitude, double altitude) {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        /// <summary>
        /// Clamps each coordinate into its range rather than wrapping; a longitude of 190 becomes
        /// 180, not -170.
        /// </summary>
        public void FitInLimits() {
            if (Latitude > LatitudeMax) {
                Latitude = LatitudeMax;
            }
            if (Latitude < LatitudeMin) {
                Latitude = LatitudeMin;
            }

            if (Longitude > LongitudeMax) {
                Longitude = LongitudeMax;
            }
            if (Longitude < LongitudeMin) {
                Longitude = LongitudeMin;
            }

            if (Altitude > AltitudeMax) {
                Altitude = AltitudeMax;
            }
            if (Altitude < AltitudeMin) {
                Altitude = AltitudeMin;
            }
        }

        /// <summary>
        /// Returns a string representation of this Geo point using the specified format
        /// </summary>
        /// <param name="format">Format that describes outputs format and contents</param>
        /// <returns></returns>
        public string ToString(GeoCoord.Format format) {
            GeoCoord lat = new GeoCoord(Latitude, GeoCoord.Type.Latitude);
            GeoCoord lon = new GeoCoord(Longitude, GeoCoord.Type.Longitude);

            return lat.ToString(format) + " " + lon.ToString(format);
        }

        /// <summary>
        /// Returns a deep copy of this object
        /// </summary>
        /// <returns>A deep copy of the object</returns>
        object ICloneable.Clone() {
            return Clone();
        }
        /// <summary>
        /// A shallow copy is a full copy here because all fields are doubles; derived classes with
        /// only value fields get the same.
        /// </summary>
        public GisGeoPoint Clone() {
            return (GisGeoPoint)MemberwiseClone();
        }
    }
}
