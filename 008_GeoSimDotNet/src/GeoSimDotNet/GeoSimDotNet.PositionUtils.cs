using System;
using GeoSim;

namespace GeoSimDotNet
{
    /// <summary>
    /// Converts between height above the WGS84 ellipsoid and height above mean sea level through
    /// the engine's geoid model. Latitude and longitude are in degrees, heights in metres; without
    /// a geoid value for the point an AltitudeConvertionError is thrown.
    /// </summary>
    public static class PositionUtils
    {
        static double GetGeoidSeparation(double latitude, double longitude)
        {
            double separation;
            if (!RsgInterface.rsgget_geoidSeparation(latitude * Math.PI / 180.0, longitude * Math.PI / 180.0, out separation))
                throw new AltitudeConvertionError("No geoid height is available for this position.");
            return separation;
        }

        public static double GetMslAltitudeFromWgs(double latitude, double longitude, double wgsAltitude)
        {
            return wgsAltitude - GetGeoidSeparation(latitude, longitude);
        }

        public static double GetWgsAltitudeFromMsl(double latitude, double longitude, double mslAltitude)
        {
            return mslAltitude + GetGeoidSeparation(latitude, longitude);
        }
    }
}
