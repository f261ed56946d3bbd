// Stand-in for the native GeoSim engine's RsgEngineState (its full saved state), which can't be
// had.

namespace GeoSim
{
    /// <summary>
    /// Everything the engine needs to resume: the motion state, the commanded accelerations and
    /// turn, and the commands set since the last update (they take effect at the next one).
    /// </summary>
    public struct RsgEngineState
    {
        public RsgState state;

        public double accelerationOverGround;
        public double verticalAcceleration;
        /// <summary>Added to the ground accelerations; ENU, or ECEF when accelerationIsEcef.</summary>
        public Triple acceleration;
        public bool accelerationIsEcef;
        public double headingRate;
        /// <summary>Signed radius, positive to the right; zero means the heading rate is used.</summary>
        public double turningRadius;

        /// <summary>Bit set of the pending commands (RsgInterface.Cmd* values).</summary>
        public uint pending;
        public Triple pendingPosition;
        public Triple pendingVelocity;
        public Triple pendingAcceleration;
        public double pendingSpeedOverGround;
        public double pendingVerticalSpeed;
        public double pendingHeading;
        public double pendingAccelerationOverGround;
        public double pendingVerticalAcceleration;
        public double pendingHeadingRate;
        public double pendingTurningRadius;
        public Triple pendingAttitude;
        public Triple pendingAttitudeRate;
    }
}
