namespace TortaNia.BaseTypes {
    /// <summary>
    /// A jammer has an allocated geo position (LLA) an has a radius
    /// </summary>
    public class GisJammer : GisGeoPoint {
        public double Radius;

        public GisJammer() {
        }

        /// <summary>
        /// Copies the base coordinates and then the radius; a null argument throws.
        /// </summary>
        public GisJammer(GisJammer other) :base(other) {
            Radius = other.Radius;
        }

        /// <summary>
        /// Only the coordinates of the given point are copied; later changes to it do not affect
        /// the jammer.
        /// </summary>
        public GisJammer(GisGeoPoint geoPoint, double radius) :
            base(geoPoint.Latitude, geoPoint.Longitude, geoPoint.Altitude) {
            Radius = radius;
        }

        public GisJammer(double latitude, double longitude, double altitude, double radius) :
            base(latitude, longitude, altitude) {
            Radius = radius;
        }
    }
}
