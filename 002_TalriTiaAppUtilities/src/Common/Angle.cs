using System;

namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// Utility class for computations with angles.
	/// </summary>
	public static class Angle
	{
		/// <summary>
		/// Normalizes angle's value to [0, 2*pi] interval.
		/// </summary>
		/// <param name="angleRad">Angle value in radians.</param>
		/// <returns>Normalized value of angle.</returns>
		public static double Normalize0To2Pi (double angleRad)
		{
			// Bounds are inclusive: exactly 2*pi stays 2*pi, e.g. 7.0 becomes about 0.717.
			while (angleRad > 2 * Math.PI)
				angleRad -= 2 * Math.PI;
			while (angleRad < 0)
				angleRad += 2 * Math.PI;
			return angleRad;
		}

		/// <summary>
		/// Normalizes angle value to [-pi, pi] interval.
		/// </summary>
		/// <param name="angleRad">Angle value in radians.</param>
		/// <returns>Normalized value of angle.</returns>
		public static double NormalizeMinusPiToPlusPi (double angleRad)
		{
			// Exactly pi and -pi are both kept, so the range is closed on both ends.
			while (angleRad > Math.PI)
				angleRad -= 2 * Math.PI;
			while (angleRad < -Math.PI)
				angleRad += 2 * Math.PI;
			return angleRad;
		}

		/// <summary>
		/// Normalizes angle's value to [0, 360] interval.
		/// </summary>
		/// <param name="angleDegrees">Angle value in degrees.</param>
		/// <returns>Normalized value of angle.</returns>
		public static double Normalize0to360 (double angleDegrees)
		{
			while (angleDegrees > 360) angleDegrees -= 360;
			while (angleDegrees < 0) angleDegrees += 360;
			return angleDegrees;
		}

		/// <summary>
		/// Normalizes angle's value to [-180, 180] interval.
		/// </summary>
		/// <param name="angleDegrees">Angle value in degrees.</param>
		/// <returns>Normalized value of angle.</returns>
		public static double NormalizeMinus180toPlus180 (double angleDegrees)
		{
			while (angleDegrees > 180) angleDegrees -= 360;
			while (angleDegrees < -180) angleDegrees += 360;
			return angleDegrees;
		}
	}
}
