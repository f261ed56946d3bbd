/*
 * Mutable value type pairing an estimator input timestamp with its results: a predicted point, a
 * nullable heading and nullable speeds, which may be absent, plus a validity flag and a prediction
 * index.
 */
using System;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public struct EstimatorPredictionData
    {
        // Estimation user input data
        public DateTime Timestamp;

        // Estimator results
        public GisGeoPointConst CurrentPredictedPoint;
        public double? CurrentPredictedHeading;
        public double? SpeedOverGround;
        public double? VerticalSpeed;
        public double? FullSpeed;

        public bool PredictionIsValid;
        public int PredictionIndex;
    }
}
