using System;

namespace TortaNia.Services.Converters
{
    public class GisUnits
    {
        /// <summary>
        /// Conversion from Metres per second to Knots
        /// </summary>
        /// <param name="speedMs">Speed in m/s</param>
        public static double SpeedMsToKt(double speedMs)
        {
            // One knot is 1852 m per hour, so 1 m/s is 3600/1852 ≈ 1.9438 kt.
            return speedMs * 1.94384449244060470;
        }

        /// <summary>
        /// Conversion from Knots to Metres per second
        /// </summary>
        /// <param name="speedKt">Speed in nots</param>
        public static double SpeedKtToMs(double speedKt)
        {
            // 1852/3600 ≈ 0.51444 m/s per knot; e.g. 10 kt gives about 5.144 m/s.
            return speedKt * 0.514444444444444444; 
        }

        /// <summary>
        /// Conversion from Knots to Metres per second
        /// </summary>
        /// <param name="speedKt">Speed in nots</param>
        public static double? SpeedKtToMs(double? speedKt)
        {
            // A missing speed stays missing rather than becoming zero.
            if (!speedKt.HasValue)
                return null;

            return speedKt * 0.514444444444444444;
        }

        /// <summary>
        /// Conversion from radians to degrees
        /// </summary>
        /// <param name="radians">Angle in radians</param>
        public static double RadToDeg(double radians)
        {
            // π radians equal 180 degrees, so π/2 gives 90.
            return radians * 180.0 / Math.PI;
        }

        /// <summary>
        /// Conversion from degrees to radians
        /// </summary>
        /// <param name="degrees">Angle in degrees</param>
        public static double DegToRad(double degrees)
        {
            return degrees * Math.PI / 180.0; 
        }
    }
}
