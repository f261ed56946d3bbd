/*
 * Matches points of two waypoint models by identical time and reports each match as a
 * WaypointTimedPair, with the first model's point as the true position and the second's as the
 * estimate. The detector walks both models with two cursors and keeps the cursors between calls,
 * so appended points are paired incrementally. A move, a deletion, an insert away from the tail or
 * a clear resets both cursors and raises Invalidated, after which pairing restarts from index 0
 * and all pairs are reported again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// A PointPair stamped with the time both points share.
    /// </summary>
    public class WaypointTimedPair : PointPair
    {
        public readonly DateTime Time;

        public WaypointTimedPair(DateTime time, GisGeoPointConst truePoint, GisGeoPointConst estimatedPoint) :
            base(truePoint, estimatedPoint)
        {
            this.Time = time;
        }

        public WaypointTimedPair(WaypointTimedPair other) :
            base(other)
        {
            this.Time = other.Time;
        }
    }

    public class PointPair
    {
        public readonly GisGeoPointConst TruePoint;
        public readonly GisGeoPointConst EstimatedPoint;

        public PointPair(GisGeoPointConst truePoint, GisGeoPointConst estimatedPoint)
        {
            this.TruePoint = truePoint;
            this.EstimatedPoint = estimatedPoint;
        }

        public PointPair(PointPair other)
        {
            this.TruePoint = other.TruePoint;
            this.EstimatedPoint = other.EstimatedPoint;
        }

        /// <summary>
        /// Estimated minus true latitude (deg).
        /// </summary>
        public double GetLatitudeErrorDeg()
        {
            return this.EstimatedPoint.Latitude - this.TruePoint.Latitude;
        }

        /// <summary>
        /// Estimated minus true longitude (deg).
        /// </summary>
        public double GetLongitudeErrorDeg()
        {
            return this.EstimatedPoint.Longitude - this.TruePoint.Longitude;
        }

        /// <summary>
        /// The eCall conversions of ECallPositionDiffModel, at the given latitude.
        /// </summary>
        public double GetECallLatitudeErrorMeters(double determinedLatitudeRad)
        {
            return ECallPositionDiffModel.TransformLatitudeArcSecondsToMeters(
                ECallPositionDiffModel.DegreesToArcSeconds(GetLatitudeErrorDeg()), determinedLatitudeRad);
        }

        /// <summary>
        /// Estimated minus true longitude, converted to arc seconds and then to metres at the given
        /// latitude by ECallPositionDiffModel.
        /// </summary>
        public double GetECallLongitudeErrorMeters(double determinedLatitudeRad)
        {
            return ECallPositionDiffModel.TransformLongitudeArcSecondsToMeters(
                ECallPositionDiffModel.DegreesToArcSeconds(GetLongitudeErrorDeg()), determinedLatitudeRad);
        }

        /// <summary>
        /// Horizontal length of the latitude and longitude errors.
        /// </summary>
        public double GetECallFullErrorMeters(double determinedLatitudeRad)
        {
            double latitudeError = GetECallLatitudeErrorMeters(determinedLatitudeRad);
            double longitudeError = GetECallLongitudeErrorMeters(determinedLatitudeRad);
            // Euclidean length of the two components; for example, 3 m north and 4 m east give 5
            // m.
            return Math.Sqrt(latitudeError * latitudeError + longitudeError * longitudeError);
        }
    }

    public class PositionPairsDetector
    {
        public event EventHandler<PositionPairsEvent> PositionPairsFound;
        public event EventHandler Invalidated;

        /// <summary>
        /// Next unmatched index in each model; these persist between CollectNewPairs calls.
        /// </summary>
        private int gsgPointIndex;
        private int rxPointIndex;

        private WaypointModel rxModel;
        private WaypointModel gsgModel;

        public void SetModels(WaypointModel newGsgModel, WaypointModel newReceiverModel)
        {
            bool HasModels() => gsgModel != null && rxModel != null;

            // When old models exist, Invalidate tells listeners that the pairs reported so far are
            // void before the old handlers are detached.
            Reset();
            if (HasModels())
            {
                Invalidate();
                var oldModels = new WaypointModel[] { gsgModel, rxModel };
                foreach (var model in oldModels)
                {
                    model.Inserted -= OnPointInserted;
                    model.Moved -= OnPointMoved;
                    model.Deleted -= OnPointDeleted;
                    model.Filled -= OnFilled;
                    model.Cleared -= OnCleared;
                }
            }
            gsgModel = newGsgModel;
            rxModel = newReceiverModel;
            if (HasModels())
            {
                var newModels = new WaypointModel[] { gsgModel, rxModel };
                foreach (var model in newModels)
                {
                    model.Inserted += OnPointInserted;
                    model.Moved += OnPointMoved;
                    model.Deleted += OnPointDeleted;
                    model.Filled += OnFilled;
                    model.Cleared += OnCleared;
                }
                // Pairs already present in the new models are reported at once. If either model is
                // null, no handlers are attached and nothing is collected.
                CollectNewPairs();
            }
            
        }

        private void OnPointInserted(WaypointModel model, WaypointModel.GroupEventInfo info)
        {
            if (info.Indexes.Count == 0)
                return;

            // Inserted points count as an append only if their indexes form one run ending at the
            // model's last index. For example, with Count 10, {8, 9} keeps the cursors, while {3,
            // 5} or {4, 5} invalidates and rescans.
            bool continuousIndexes = (info.Indexes.Max - info.Indexes.Min) == (info.Indexes.Count - 1);
            bool isFilling = (model.Count - 1) == info.Indexes.Max;
            if (!continuousIndexes || !isFilling)
                Invalidate();

            CollectNewPairs();
        }

        private void OnPointMoved(WaypointModel model, WaypointModel.GroupEventInfo info)
        {
            // Moved or deleted points can change pairs already reported, so both events always
            // invalidate and rescan from the start.
            Invalidate();
            CollectNewPairs();
        }

        private void OnPointDeleted(WaypointModel model, WaypointModel.GroupEventInfo info)
        {
            Invalidate();
            CollectNewPairs();
        }

        private void OnFilled(WaypointModel model, EventArgs info)
        {
            // Filled collects without invalidating, so it relies on the cursors still matching the
            // model contents.
            CollectNewPairs();
        }

        private void OnCleared(WaypointModel model, EventArgs info)
        {
            // Cleared invalidates without collecting; pairing resumes when points arrive again.
            Invalidate();
        }

        private void CollectNewPairs()
        {
            var pairedPoints = new List<WaypointTimedPair>();
            // The cursor at the earlier time advances, and equal times form a pair and advance
            // both cursors, so every pair is found only if both models are in ascending time
            // order. For example, times 0,1,2 against 1,2,3 pair 1 and 2, then stop with the rx
            // cursor left on 3.
            while (true)
            {
                var gsgPoint = gsgModel.FindPointByIndex(gsgPointIndex);
                var rxPoint = rxModel.FindPointByIndex(rxPointIndex);
                // Stops as soon as either cursor runs past its model's end; the other cursor stays
                // where it is.
                if (gsgPoint == null || rxPoint == null)
                    break;

                DateTime gsgTime = gsgModel.GetPointDateTime(gsgPoint);
                DateTime rxTime = rxModel.GetPointDateTime(rxPoint);

                if (gsgTime < rxTime)
                {
                    gsgPointIndex++;
                }
                else if (gsgTime > rxTime)
                {
                    rxPointIndex++;
                }
                else
                {
                    // The gsg point becomes the true point and the rx point the estimate; both
                    // times are equal here.
                    pairedPoints.Add(new WaypointTimedPair(rxTime, gsgPoint.GeoCoord, rxPoint.GeoCoord));
                    gsgPointIndex++;
                    rxPointIndex++;
                }
            }

            // One event per call carries the whole batch; nothing is raised if no pairs were
            // found.
            if (PositionPairsFound != null && pairedPoints.Count > 0)
                PositionPairsFound(this, new PositionPairsEvent(pairedPoints));
        }

        private void Reset()
        {
            rxPointIndex = 0;
            gsgPointIndex = 0;
        }

        private void Invalidate()
        {
            Reset();
            if (Invalidated != null)
                Invalidated(this, EventArgs.Empty);
        }

        public class PositionPairsEvent : EventArgs
        {
            private readonly List<WaypointTimedPair> pairs;

            public List<WaypointTimedPair> Pairs => pairs;

            public PositionPairsEvent(WaypointTimedPair pair)
            {
                pairs = new List<WaypointTimedPair>() { pair };
            }

            public PositionPairsEvent(List<WaypointTimedPair> pairs)
            {
                // Keeps the caller's list instance rather than copying it.
                this.pairs = pairs;
            }
        }

    }
}
