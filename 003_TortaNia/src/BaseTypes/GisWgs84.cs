/*
 * Holds the WGS 84 ellipsoid constants in metres: the two axes, the flattening, and the first and
 * second eccentricities with their squares.
 */
namespace TortaNia.BaseTypes
{
    public static class GisWgs84
    {
        public const double RadiusA = 6378137.0;
        public const double RadiusB = 6356752.31424518;
        public const double Flatness = 0.003352810664747402;
        /// <summary>
        /// e² = 2f − f², which is 2·0.0033528 − 0.0033528² ≈ 0.0066944.
        /// </summary>
        public const double FirstEccentPow2 = 0.006694379990141124;
        public const double FirstEccent = 0.08181919084262032;
        public const double SecondEccentPow2 = 0.006739496742276239;
        public const double SecondEccent = 0.0820944379496945;
    }
}
