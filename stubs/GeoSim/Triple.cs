// Stand-in for the native GeoSim engine's Triple (three doubles), which can't be had.

namespace GeoSim
{
    /// <summary>
    /// Three values: LLA (latitude and longitude in radians, altitude in metres), ECEF or ENU
    /// vectors, or pitch/roll/yaw.
    /// </summary>
    public struct Triple
    {
        public double x;
        public double y;
        public double z;

        public Triple(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
