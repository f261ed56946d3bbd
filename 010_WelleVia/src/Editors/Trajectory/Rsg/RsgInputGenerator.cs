/*
 * Applies one command to an RsgEngine by visiting it; each Visit forwards the command's values to
 * the matching engine setter. KeepGoing and Kepler orbit commands set nothing. Pry attitude and
 * rate commands are converted from radians with GisUnits.RadToDeg before reaching the degree
 * setters, while the DPry variants pass their values through unchanged. A velocity command is
 * split into speed over ground and heading.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.Services.Converters;
    using GeoSimDotNet;

    public class RsgInputGenerator : IRsgCommandVisitor
    {
        #region Construction

        public RsgInputGenerator(RsgEngine engine)
        {
            this.engine = engine;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Engine given at construction; every Visit writes into it and none reads from it.
        /// </summary>
        RsgEngine engine;

        #endregion

        #region IRsgCommandVisitor implementation

        /// <summary>
        /// A keep-going command only spans time and gives the engine no new input.
        /// </summary>
        public void Visit(KeepGoingCommand cmd)
        {
            // no action
        }

        public void Visit(SpeedCommand cmd)
        {
            this.engine.setSpeedOverGround(cmd.Speed);
        }

        public void Visit(PositionCommand cmd)
        {
            // Position is passed as a triple in latitude, longitude, altitude order. The ECEF, ENU
            // and acceleration commands below use the same three-component pattern.
            this.engine.setPositionLla(new Triple(cmd.Latitude, cmd.Longitude, cmd.Altitude));
        }

        public void Visit(EcefPositionCommand cmd)
        {
            this.engine.setPositionEcef(new Triple(cmd.X, cmd.Y, cmd.Z));
        }

        public void Visit(HeadingCommand cmd)
        {
            this.engine.setHeadingDeg(cmd.Heading);
        }

        public void Visit(RateHeadingCommand cmd)
        {
            this.engine.setHeadingRateDegPerSec(cmd.Rate);
        }

        public void Visit(TurningRadiusCommand cmd)
        {
            this.engine.setTurningRadius(cmd.Radius);
        }

        public void Visit(VSpeedCommand cmd)
        {
            this.engine.setVerticalSpeed(cmd.VSpeed);
        }

        public void Visit(VelocityCommand cmd)
        {
            // Both values come from one command, so speed and heading change together.
            this.engine.setSpeedOverGround(cmd.Speed);
            this.engine.setHeadingDeg(cmd.Heading);
        }

        public void Visit(EnuVelocityCommand cmd)
        {
            this.engine.setVelocityEnu(new Triple(cmd.SpeedEast, cmd.SpeedNorth, cmd.SpeedUp));
        }

        public void Visit(EcefVelocityCommand cmd)
        {
            this.engine.setVelocityEcef(new Triple(cmd.XSpeed, cmd.YSpeed, cmd.ZSpeed));
        }

        public void Visit(AccelerationCommand cmd)
        {
            this.engine.setAccelerationOverGround(cmd.Acceleration);
        }

        public void Visit(VAccelCommand cmd)
        {
            this.engine.setVerticalAcceleration(cmd.VAccel);
        }

        public void Visit(EnuAccelCommand cmd)
        {
            this.engine.setAccelerationEnu(new Triple(cmd.AccEast, cmd.AccNorth, cmd.AccUp));
        }

        public void Visit(EcefAccelCommand cmd)
        {
            this.engine.setAccelerationEcef(new Triple(cmd.XAcc, cmd.YAcc, cmd.ZAcc));
        }

        public void Visit(PryAttitudeCommand cmd)
        {
            // Radians become degrees first: a pitch of π/2 rad reaches setPitchDeg as 90.
            this.engine.setPitchDeg(GisUnits.RadToDeg(cmd.Pitch));
            this.engine.setRollDeg(GisUnits.RadToDeg(cmd.Roll));
            this.engine.setYawDeg(GisUnits.RadToDeg(cmd.Yaw));
        }

        public void Visit(DPryAttitudeCommand cmd)
        {
            // These values go to the degree setters with no conversion.
            this.engine.setPitchDeg(cmd.Pitch);
            this.engine.setRollDeg(cmd.Roll);
            this.engine.setYawDeg(cmd.Yaw);
        }

        public void Visit(PryRateCommand cmd)
        {
            // Rates also go from radians to degrees per second, e.g. 0.1 rad/s becomes about 5.73
            // deg/s.
            this.engine.setPitchRateDegPerSec(GisUnits.RadToDeg(cmd.RatePitch));
            this.engine.setRollRateDegPerSec(GisUnits.RadToDeg(cmd.RateRoll));
            this.engine.setYawRateDegPerSec(GisUnits.RadToDeg(cmd.RateYaw));
        }

        public void Visit(DPryRateCommand cmd)
        {
            this.engine.setPitchRateDegPerSec(cmd.RatePitch);
            this.engine.setRollRateDegPerSec(cmd.RateRoll);
            this.engine.setYawRateDegPerSec(cmd.RateYaw);
        }

        /// <summary>
        /// Kepler orbit commands produce no engine input in this visitor.
        /// </summary>
        public void Visit(KeplerOrbitCommand cmd)
        {
            // no action
        }

        #endregion
    }
}
