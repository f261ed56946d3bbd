/*
 * Holds the shared ValueDescription instances that describe the trajectory editor's RSG
 * parameters. Each one pairs a unit of measure with four numbers, an integer and two flags. In
 * every entry the second number lies between the third and the fourth. The integer is 6 or 8 for
 * radians, latitude, longitude and eccentricity, and 0 to 3 elsewhere.
 */
using System;
using TalriTiaAppUtilities.Units;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public static class RsgParametersDesc
    {
        /// <summary>
        /// The upper number is TimeSpan.MaxValue expressed in seconds, so this range follows the
        /// span a TimeSpan can hold. Its integer 0 is the only zero among the entries.
        /// </summary>
        public static readonly ValueDescription TimeLength = new ValueDescription( UnitsOfMeasure.Seconds, 0.0, 0.0, TimeSpan.MaxValue.TotalSeconds, 0, true, true );

        public static readonly ValueDescription SpeedOverGroundUnsigned = new ValueDescription( UnitsOfMeasure.MetersPerSecond, 5.0, 0.0, 20000.0, 2, true, true );
        /// <summary>
        /// Differs from SpeedOverGroundUnsigned only in allowing negative speeds down to -20000.
        /// </summary>
        public static readonly ValueDescription SpeedOverGroundSigned = new ValueDescription( UnitsOfMeasure.MetersPerSecond, 5.0, -20000.0, 20000.0, 2, true, true );
        public static readonly ValueDescription VerticalSpeed = new ValueDescription( UnitsOfMeasure.MetersPerSecond, 5.0, -20000.0, 20000.0, 2, true, true );
        public static readonly ValueDescription EnuSpeed = new ValueDescription( UnitsOfMeasure.MetersPerSecond, 0.0, -20000.0, 20000.0, 2, true, true );
        public static readonly ValueDescription EcefSpeed = new ValueDescription( UnitsOfMeasure.MetersPerSecond, 0.0, -20000.0, 20000.0, 2, true, true );

        public static readonly ValueDescription PathDistance = new ValueDescription( UnitsOfMeasure.Meters, 0.0, 0.0, 40000000.0, 2, true, true );
        public static readonly ValueDescription Displacement = new ValueDescription( UnitsOfMeasure.Meters, 0.0, -40000000.0, 40000000.0, 2, true, true );

        /// <summary>
        /// The bounds ±981 are 100 × 9.81, the figure used as the default of VerticalAcceleration
        /// below.
        /// </summary>
        public static readonly ValueDescription AccelerationOverGround = new ValueDescription( UnitsOfMeasure.MetersPerSecondSquared, 1.0, -981.0, 981.0, 2, true, true );
        /// <summary>
        /// Defaults to -9.81, while the other acceleration entries default to 1.0 or 0.0.
        /// </summary>
        public static readonly ValueDescription VerticalAcceleration = new ValueDescription( UnitsOfMeasure.MetersPerSecondSquared, -9.81, -981.0, 981.0, 2, true, true );
        public static readonly ValueDescription EnuAcceleration = new ValueDescription( UnitsOfMeasure.MetersPerSecondSquared, 0.0, -981.0, 981.0, 2, true, true );
        public static readonly ValueDescription EcefAcceleration = new ValueDescription( UnitsOfMeasure.MetersPerSecondSquared, 0.0, -981.0, 981.0, 2, true, true );

        public static readonly ValueDescription Altitude = new ValueDescription( UnitsOfMeasure.Meters, 0.0, -1000.0, 20200000.0, 2, true, true );

        /// <summary>
        /// Unlike PryRateDegreesComponent (±3600), this rate spans ±360 degrees per second and has
        /// both flags false.
        /// </summary>
        public static readonly ValueDescription RateHeading = new ValueDescription( UnitsOfMeasure.DegreesPerSecond, 0.0, -360.0, 360.0, 3, false, false );

        public static readonly ValueDescription Radius = new ValueDescription( UnitsOfMeasure.Meters, 0.0, -5000000.0, 5000000.0, 2, true, true );

        public static readonly ValueDescription Latitude = new ValueDescription( UnitsOfMeasure.Latitude, 0.0, -90.0, 90.0, 8, true, true );
        /// <summary>
        /// Longitude accepts ±360 while Latitude stops at ±90, so longitudes past ±180 still fall
        /// within this range.
        /// </summary>
        public static readonly ValueDescription Longitude = new ValueDescription( UnitsOfMeasure.Longitude, 0.0, -360.0, 360.0, 8, true, true );

        /// <summary>
        /// 26578137 is 6378137 plus the 20200000 upper bound of Altitude. The default X of 6378137,
        /// with Y and Z at 0, is the WGS-84 equatorial radius: a point on the equator at longitude
        /// 0.
        /// </summary>
        public static readonly ValueDescription EcefXCoord = new ValueDescription( UnitsOfMeasure.Meters, 6378137.0, -26578137.0, 26578137.0, 3, true, true );
        public static readonly ValueDescription EcefYZCoord = new ValueDescription( UnitsOfMeasure.Meters, 0.0, -26578137.0, 26578137.0, 3, true, true );

        /// <summary>
        /// Heading runs 0..360 rather than symmetrically. It is the only entry whose first flag is
        /// true and second false.
        /// </summary>
        public static readonly ValueDescription Heading = new ValueDescription( UnitsOfMeasure.Degrees, 0.0, 0.0, 360.0, 3, true, false );

        public static readonly ValueDescription PryRadiansComponent = new ValueDescription( UnitsOfMeasure.Radians, 0.0, -Math.PI, Math.PI, 6, true, true );
        public static readonly ValueDescription PryDegreesComponent = new ValueDescription( UnitsOfMeasure.Degrees, 0.0, -180.0, 180.0, 3, true, true );
        /// <summary>
        /// 10 × 2π radians per second equals the 3600 degrees per second of the next line, which is
        /// ten turns per second in either unit.
        /// </summary>
        public static readonly ValueDescription PryRateRadiansComponent = new ValueDescription( UnitsOfMeasure.RadiansPerSecond, 0.0, -10 * 2 * Math.PI, 10 * 2 * Math.PI, 6, true, true );
        public static readonly ValueDescription PryRateDegreesComponent = new ValueDescription( UnitsOfMeasure.DegreesPerSecond, 0.0, -3600.0, 3600.0, 3, true, true );

        public static readonly ValueDescription KeplerMeanAnomalyDesc = new ValueDescription( UnitsOfMeasure.Radians, 0.0, -Math.PI, Math.PI, 8, true, true );
        /// <summary>
        /// Eccentricity is unitless, defaults to its upper bound 1.0 and has its first flag false.
        /// </summary>
        public static readonly ValueDescription KeplerEccentricityDesc = new ValueDescription( UnitsOfMeasure.None, 1.0, 0.0, 1.0, 8, false, true );
        /// <summary>
        /// The semi-major axis ranges from 6378137 m up to 10000000 m beyond it, with a 6500000 m
        /// default.
        /// </summary>
        public static readonly ValueDescription KeplerSemiMajorAxisDesc = new ValueDescription( UnitsOfMeasure.Meters, 6500000.0, 6378137.0, 6378137.0 + 10000000.0, 2, true, true );
        public static readonly ValueDescription KeplerAscensionOfAscendingNodeDesc = new ValueDescription( UnitsOfMeasure.Radians, 0.0, -Math.PI, Math.PI, 8, true, true);
        public static readonly ValueDescription KeplerInclinationDesc = new ValueDescription( UnitsOfMeasure.Radians, 0.0, -Math.PI, Math.PI, 8, true, true);
        public static readonly ValueDescription KeplerArgumentOfPerigeeDesc = new ValueDescription( UnitsOfMeasure.Radians, 0.0, -Math.PI, Math.PI, 8, true, true);
    }
}
