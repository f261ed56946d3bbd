/*
 * Collects pairs of true and measured points and, after each addition, recomputes error statistics
 * over every stored pair and raises Updated with them. Clear empties the list and raises Cleared.
 * Per-pair latitude and longitude errors in degrees are turned into arc seconds, then averaged and
 * spread-measured. The results are scaled to meters using ellipsoid radii of curvature taken at
 * the true latitude of the first stored pair. A second result sorts the per-pair full errors in
 * meters and reports the minimum, the maximum and the 5th and 95th percentile values, but only
 * once 20 samples exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class ECallPositionDiffModel : IPositionDiffModel
    {
        /// <summary>
        /// These two constants feed both radius-of-curvature formulas, so changing either shifts
        /// every meter value this class reports.
        /// </summary>
        private const double SemiMajorAxisM = 6378137.0;
        private const double EccentricitySquared = 0.006694379990141124;

        /// <summary>
        /// This list grows with each Add and is emptied only by Clear. Its first element fixes the
        /// reference latitude for every conversion.
        /// </summary>
        private readonly List<PointPair> pointPairs = new List<PointPair>();

        /// <summary>
        /// Both events are raised synchronously from inside Add and Clear.
        /// </summary>
        public event Action Cleared;
        public event Action<UpdateInfo> Updated;

        /// <summary>
        /// Wraps the single pair in a list so that it takes the same update path as a batch.
        /// </summary>
        public void Add(WaypointTimedPair pair)
        {
            this.Add(new List<WaypointTimedPair>() { pair });
        }

        /// <summary>
        /// Statistics cover the whole accumulated list, while the Updated payload carries only the
        /// pairs from this call. An empty batch still raises Updated.
        /// </summary>
        public void Add(IList<WaypointTimedPair> pairs)
        {
            // Appending must come first because UpdateResults reads the full list.
            this.pointPairs.AddRange(pairs);
            UpdateResults(pairs);
        }

        public void Clear()
        {
            this.pointPairs.Clear();
            this.NotifyCleared();
        }

        /// <summary>
        /// The statistics in the payload can be null: fewer than 2 pairs gives null for both, and
        /// fewer than 20 gives null for the percentile set. The latitude is NaN while the list is
        /// empty.
        /// </summary>
        private void UpdateResults(IEnumerable<WaypointTimedPair> newPointPairs)
        {
            var info = new UpdateInfo();
            info.PointPairsPortion = newPointPairs;
            info.CurrentStatistics = GetPositionErrorStatistics();
            info.Unr144Statistics = GetUnr144PositionErrorStatistics();
            info.DeterminedLatitudeRad = this.GetDeterminedLatitudeRad();

            this.NotifyPositionErrorInfo(info);
        }

        /// <summary>
        /// Cleared is raised even if the list was already empty.
        /// </summary>
        private void NotifyCleared()
        {
            if (this.Cleared != null)
            {
                this.Cleared();
            }
        }

        private void NotifyPositionErrorInfo(UpdateInfo info)
        {
            if (this.Updated != null)
            {
                this.Updated(info);
            }
        }

        /// <summary>
        /// Each degree is 3600 arc seconds, so 0.001 degrees becomes 3.6.
        /// </summary>
        internal static double DegreesToArcSeconds(double degrees)
        {
            return degrees * 60 * 60;
        }

        internal static double GetLatitudeDiffArcSeconds(PointPair pair)
        {
            return DegreesToArcSeconds(pair.GetLatitudeErrorDeg());
        }

        private static double GetLongitudeDiffArcSeconds(PointPair pair)
        {
            return DegreesToArcSeconds(pair.GetLongitudeErrorDeg());
        }

        /// <summary>
        /// Scales an arc-second value, which may be a mean or a deviation, by the meridian radius
        /// of curvature M at the given latitude. A NaN latitude yields NaN.
        /// </summary>
        internal static double TransformLatitudeArcSecondsToMeters(double latitudeArcSeconds, double determinedLatitudeRad)
        {
            double latitude = determinedLatitudeRad;

            // M = a(1-e²)/(1-e²sin²φ)^1.5, about 6,335,439 m at the equator, and it grows toward
            // the poles.
            double M = SemiMajorAxisM * (1 - EccentricitySquared) / Math.Pow(1 - EccentricitySquared * Math.Sin(latitude)*Math.Sin(latitude), 1.5);

            // One arc second is pi/(180*3600) = pi/648000 radians; this is half of that angle.
            double latitudeArcSecondsInRads = Math.PI / 1296000 * latitudeArcSeconds;

            // Twice M times the half angle is the arc length, so 1 arc second at the equator
            // gives about 30.7 m.
            return 2 * M * latitudeArcSecondsInRads;
        }

        /// <summary>
        /// Uses the radius of the parallel circle, N·cos φ, so meters per arc second of longitude
        /// shrink toward the poles.
        /// </summary>
        internal static double TransformLongitudeArcSecondsToMeters(double longitudeArcSeconds, double determinedLatitudeRad)
        {
            double latitude = determinedLatitudeRad;

            // At 60 degrees, cos is 0.5 and the root is about 0.9975, so n is about 3,197,000 m,
            // or roughly 15.5 m per arc second. At the equator it is about 30.9 m.
            double n = SemiMajorAxisM * Math.Cos(latitude) /
                Math.Sqrt(1 - EccentricitySquared * Math.Sin(latitude) * Math.Sin(latitude));

            // This is the same half-angle step as in the latitude conversion, doubled on return.
            double longitudeArcSecondsInRads = Math.PI / 1296000 * longitudeArcSeconds;

            return 2 * n * longitudeArcSecondsInRads;
        }


        /// <summary>
        /// Takes the arithmetic mean of the extracted value over all stored pairs. Public callers
        /// reach it only with at least two pairs.
        /// </summary>
        private double GetMeanError(Func<PointPair, double> pairParamExtractor)
        {
            double result = 0;

            foreach (var pair in this.pointPairs)
            {
                double value = pairParamExtractor(pair);
                result += value;
            }

            return result / this.pointPairs.Count;
        }

        /// <summary>
        /// Computes the sample standard deviation, dividing by n-1. For values 1 and 3 the mean is
        /// 2, the squared differences sum to 2, 2/1 is 2, and the result is about 1.414.
        /// </summary>
        private double GetErrorStandardDeviation(
            Func<PointPair, double> pointPairParamExtractor,
            double meanError)
        {
            double result = 0;

            foreach (var pair in this.pointPairs)
            {
                double value = pointPairParamExtractor(pair);
                double diff = (value - meanError) * (value - meanError);

                result += diff;
            }

            return Math.Sqrt(result / (this.pointPairs.Count - 1));
        }

        /// <summary>
        /// Every conversion uses this single latitude, taken from the true point of the first pair,
        /// whatever latitudes later pairs have.
        /// </summary>
        private double GetDeterminedLatitudeRad()
        {
            if (this.pointPairs.Count < 1)
            {
                return double.NaN;
            }

            double latitudeRad = GisUnits.DegToRad(pointPairs[0].TruePoint.Latitude);
            return latitudeRad;
        }

        public Statistics GetPositionErrorStatistics()
        {
            // At least two pairs are needed, since the deviation divides by Count-1.
            if (this.pointPairs.Count < 2)
            {
                return null;
            }

            double determinedLatitudeRad = this.GetDeterminedLatitudeRad();

            // Averaging in arc seconds and then converting gives the same result as converting
            // each pair first, because the conversion is linear.
            double meanLatitudeDiffArcSec = this.GetMeanError(GetLatitudeDiffArcSeconds);
            double meanLatitudeDiffM = TransformLatitudeArcSecondsToMeters(meanLatitudeDiffArcSec, determinedLatitudeRad);

            double meanLongitudeDiffArcSec = this.GetMeanError(GetLongitudeDiffArcSeconds);
            double meanLongitudeDiffM = TransformLongitudeArcSecondsToMeters(meanLongitudeDiffArcSec, determinedLatitudeRad);

            double latitudeDeviationArcSec = this.GetErrorStandardDeviation(
                GetLatitudeDiffArcSeconds, meanLatitudeDiffArcSec);

            double latitudeDeviationM = TransformLatitudeArcSecondsToMeters(latitudeDeviationArcSec, determinedLatitudeRad);

            double longitudeDeviationArcSec = this.GetErrorStandardDeviation(
                GetLongitudeDiffArcSeconds, meanLongitudeDiffArcSec);

            double longitudeDeviationM = TransformLongitudeArcSecondsToMeters(longitudeDeviationArcSec, determinedLatitudeRad);

            // Combines the two axis deviations as a root sum of squares: 3 m and 4 m give 5 m.
            double standardDeviationM = Math.Sqrt(latitudeDeviationM * latitudeDeviationM 
                + longitudeDeviationM * longitudeDeviationM);

            // The horizontal error is the length of the mean offset vector plus twice the combined
            // deviation. A mean of (3, 4) m and a deviation of 5 m give 5 + 10 = 15 m.
            double horizontalErrorM = Math.Sqrt(meanLatitudeDiffM * meanLatitudeDiffM
                + meanLongitudeDiffM * meanLongitudeDiffM) + 2 * standardDeviationM;

            var result = new Statistics(
                meanLatitudeDiffM,
                meanLongitudeDiffM,
                standardDeviationM,
                horizontalErrorM);

            return result;
        }

        public Unr144Statistics GetUnr144PositionErrorStatistics()
        {
            if (this.pointPairs.Count < 2)
            {
                return null;
            }

            double initialLatitudeRad = this.GetDeterminedLatitudeRad();
            // Each pair's full error in meters is computed with the first pair's latitude, the
            // same reference the other statistics use.
            var errors = this.pointPairs
                .Select(pair => pair.GetECallFullErrorMeters(initialLatitudeRad))
                .ToList();

            // Ascending order is required so that indices give percentiles and First and Last give
            // the minimum and maximum.
            errors.Sort();

            int count = errors.Count;
            const int MinSampleCount = 20;

            if (count < MinSampleCount)
            {
                return null;
            }

            const double BelowPercent = 5;
            const double ExceedPercent = 95;

            // With 30 samples, 1.5 floors to index 1, and 28.5 ceils to 29, minus one gives index
            // 28.
            double lowerNumber = count * (BelowPercent / 100d);
            double upperNumber = count * (ExceedPercent / 100d);

            // Lower index by flooring, upper by ceiling minus one: with 20 samples the 5% index is 1
            // and the 95% index is 18.
            int lowerIndex = (int)Math.Floor(lowerNumber);
            int upperIndex = (int)Math.Ceiling(upperNumber) - 1;

            // upperIndex is ceil(0.95*count)-1, always below count once count >= 20, so this guard
            // only catches inconsistent constants.
            if (lowerIndex < 0 || upperIndex >= count)
            {
                return null;
            }

            // These are nearest-rank values with no interpolation between neighbors.
            double lowerPercentile = errors[lowerIndex];
            double upperPercentile = errors[upperIndex];

            var result = new Unr144Statistics(
                errors.First(), errors.Last(), lowerPercentile, upperPercentile);

            return result;
        }

        /// <summary>
        /// Holds meter values that cannot change after construction, since every field is readonly.
        /// </summary>
        public class Statistics
        {
            public readonly double MeanLatitudeErrorMeters;
            public readonly double MeanLongitudeErrorMeters;

            public readonly double StandardDeviationMeters;
            public readonly double HorizontalPositionErrorMeters;

            public Statistics(
                double meanLatitudeErrorMeters,
                double meanLongitudeErrorMeters,
                double standardDeviationMeters,
                double horizontalPositionErrorMeters)
            {
                this.MeanLatitudeErrorMeters = meanLatitudeErrorMeters;
                this.MeanLongitudeErrorMeters = meanLongitudeErrorMeters;

                this.StandardDeviationMeters = standardDeviationMeters;
                this.HorizontalPositionErrorMeters = horizontalPositionErrorMeters;
            }
        }

        /// <summary>
        /// Holds meter values taken from the sorted per-pair full errors.
        /// </summary>
        public class Unr144Statistics
        {
            public readonly double Min;
            public readonly double Max;
            public readonly double LowerPercentile;
            public readonly double UpperPercentile;

            public Unr144Statistics(
                double min,
                double max,
                double lowerPercentile,
                double upperPercentile)
            {
                this.Min = min;
                this.Max = max;
                this.LowerPercentile = lowerPercentile;
                this.UpperPercentile = upperPercentile;
            }
        }

        /// <summary>
        /// The payload of Updated. Its statistic fields may be null, and the latitude may be NaN.
        /// </summary>
        public class UpdateInfo
        {
            public IEnumerable<WaypointTimedPair> PointPairsPortion;

            public Statistics CurrentStatistics;
            public Unr144Statistics Unr144Statistics;

            public double DeterminedLatitudeRad;
        }
    }
}
