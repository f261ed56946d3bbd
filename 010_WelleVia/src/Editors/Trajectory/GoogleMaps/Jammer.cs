/*
 * Holds a jammer's position in both geodetic and Earth-centred Cartesian form, plus a radius.
 * Setting either coordinate property recomputes the other through GisLlaEcef, so the two stay in
 * step. The radius is independent and never converted.
 */
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class Jammer
    {
        private GisGeoPointConst geoPos = new GisGeoPointConst();
        private OrthoPoint ecefPos = new OrthoPoint();
        private double radius;

        public Jammer()
        {
        }

        /// <summary>
        /// Copies the three field values; afterwards, setting a coordinate on either object
        /// reassigns only that object's own fields.
        /// </summary>
        public Jammer(Jammer other)
        {
            geoPos = other.geoPos;
            ecefPos = other.ecefPos;
            radius = other.radius;
        }

        public OrthoPoint OrthoCoord
        {
            get { return (ecefPos); }
            // Assigning the Cartesian point replaces the geodetic one with its conversion, so
            // Latitude, Longitude and Altitude follow.
            set
            {
                ecefPos = value;
                geoPos = GisLlaEcef.ToLla(ecefPos);
            }
        }

        public GisGeoPointConst GeoCoord
        {
            get { return (geoPos); }
            set
            {
                geoPos = value;
                UpdateOrthoCoord();
            }
        }

        public double Radius
        {
            get { return (radius); }
            set { radius = value; }
        }

        public double Latitude
        {
            get { return (geoPos.Latitude); }
        }

        public double Longitude
        {
            get { return (geoPos.Longitude); }
        }

        public double Altitude
        {
            get { return (geoPos.Altitude); }
        }

        /// <summary>
        /// Converts by building a new GisGeoPoint from the stored latitude, longitude and altitude
        /// and passing it to ToEcef.
        /// </summary>
        private void UpdateOrthoCoord()
        {
            ecefPos = GisLlaEcef.ToEcef(new GisGeoPoint(geoPos.Latitude, geoPos.Longitude, geoPos.Altitude));
        }
    }
}
