// Stand-in for the native GeoSim engine's RsgState (the motion state at one time), which can't
// be had.

namespace GeoSim
{
    /// <summary>
    /// Body-centre motion at one time, in SI units and radians. Heading is counted clockwise from
    /// north in [0, 2π); attitude and its rates hold pitch (x), roll (y) and yaw (z).
    /// </summary>
    public struct RsgState
    {
        public double time;
        public Triple positionLla;
        public Triple positionEcef;
        public Triple velocityEnu;
        public Triple velocityEcef;
        public Triple accelerationEnu;
        public Triple accelerationEcef;
        public double speedOverGround;
        public double verticalSpeed;
        /// <summary>Rate of change of the speed over ground.</summary>
        public double accelerationOverGround;
        public double heading;
        /// <summary>Rate of change of the heading, from the heading rate or turning radius.</summary>
        public double headingRate;
        public Triple attitude;
        public Triple attitudeRate;
    }
}
