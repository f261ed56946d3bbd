/*
 * Builds a displayed trajectory in a WaypointModel from estimator samples: real positions followed
 * by a tail of predicted positions. Actual data gets times relative to the tracker's start, is
 * buffered, and moves into the model in downsampled batches through DumpPoints. Predictions are
 * appended one by one after the real points and counted. A dump of a non-empty buffer first
 * deletes that predicted tail, then trims the oldest points once MaxDuration is exceeded. Model
 * changes are re-raised as Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Time;
using TortaNia.BaseTypes;
using TortaNia.Services.GisMath;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class TrajectoryTracker
    {
        public WaypointModel Model => model;
        public IReadonlyList<Waypoint> Points => model.Points;
        public int RealPointsCount => GetRealPointsCount();
        public int PredictedPointsCount => currentPredictionPointsCount;
        public int LastRealPointIndex => GetLastRealPointIndex();
        public string Name => name;

        /// <summary>
        /// When true, buffered real points reach the model only through Flush or a new prediction,
        /// never by the 0.5 s rule in AddActualData.
        /// </summary>
        public bool ExplicitFlush { get; set; }
        public TimeSpan? MaxDuration { get; set; }

        public event TrackerEvent Changed;
        public delegate void TrackerEvent(TrajectoryTracker tracker, EventArgs info);

        private readonly WaypointModel model = new WaypointModel();
        private readonly ElapsedTimeTracker relativeTimeTracker = new ElapsedTimeTracker();
        private AbsoluteTrajectoryDownsampler downsampler = new AbsoluteTrajectoryDownsampler(1.0, 2.0);
        /// <summary>
        /// Real points not yet in the model; after a dump of several points, the last one stays to
        /// start the next batch.
        /// </summary>
        private List<GisWaypoint> pendingPointsBuffer = new List<GisWaypoint>();
        private int currentPredictionPointsCount;
        private readonly string name;
        private GisWaypoint lastValidPoint;
        private GisWaypoint lastPredictedPoint;

        public TrajectoryTracker(string name = null)
        {
            this.name = name;
            this.model.ConsistencyChecksDisabled = true;
            this.model.ModelChanged += OnModelChanged;
        }

        public void AddActualData(EstimatorActualData[] actualData)
        {
            if (actualData.Length == 0)
                return;
            for (int i = 0; i < actualData.Length; i++)
            {
                var data = actualData[i];
                TimeSpan relativeTime = relativeTimeTracker.GetElapsed(data.Timestamp);
                double speed = data.LastFullSpeed ?? 0;
                // A sample not strictly later than the last accepted real sample is skipped;
                // predictions are not compared here.
                if (!CheckNewDataValid(relativeTime, false))
                    continue;
                GisWaypoint pendingPoint = null;
                pendingPoint = new GisWaypoint(data.LastRealPoint, speed, relativeTime);
                if (pendingPointsBuffer.Count > 0)
                {
                    TimeSpan lag = pendingPoint.Time - pendingPointsBuffer[0].Time;
                    // The buffer is dumped before adding the new sample once that sample is 0.5 s
                    // or more after the oldest buffered one; for example, a buffer starting at
                    // 10.0 s and a new sample at 10.6 s trigger a dump.
                    if (!ExplicitFlush && (lag.TotalSeconds >= 0.5))
                    {
                        DumpPoints();
                    }
                }
                pendingPointsBuffer.Add(pendingPoint);
                // The sample counts as accepted even while it still sits in the buffer.
                lastValidPoint = pendingPoint;
            }
        }

        public void AddActualData(EstimatorActualData actualData)
        {
            AddActualData(new EstimatorActualData[] { actualData });
        }

        public void AddPredictionData(EstimatorPredictionData predictionData)
        {
            TimeSpan relativeTime = relativeTimeTracker.GetElapsed(predictionData.Timestamp);
            if (!CheckNewDataValid(relativeTime, true))
                return;
            // If real points are buffered, they go in first and older predictions are removed;
            // with an empty buffer, the new prediction follows the existing ones.
            DumpPoints();
            double speed = predictionData.FullSpeed ?? 0;
            lastPredictedPoint = new GisWaypoint(predictionData.CurrentPredictedPoint, speed, relativeTime);
            currentPredictionPointsCount++;
            model.Append(lastPredictedPoint);
        }

        public void Flush()
        {
            DumpPoints();
        }

        public void Reset()
        {
            Reset(null);
        }

        public void Reset(DateTime? startTime)
        {
            // startTime may be null and is passed to Init of the tracker that turns timestamps
            // into relative times.
            relativeTimeTracker.Init(startTime);
            currentPredictionPointsCount = 0;
            model.Clear();
            lastValidPoint = null;
            lastPredictedPoint = null;
            pendingPointsBuffer.Clear();
        }

        private bool CheckNewDataValid(TimeSpan relativeTime, bool checkPredictions)
        {
            if (lastValidPoint != null)
            {
                // Equal times are rejected too, so accepted real times strictly increase.
                if (lastValidPoint.Time >= relativeTime)
                    return false;
            }
            // A prediction must also be later than the last prediction, while real data is not
            // held to that.
            if (checkPredictions)
            {
                if (lastPredictedPoint != null)
                {
                    if (lastPredictedPoint.Time >= relativeTime)
                        return false;
                }
            }
            return true;
        }

        private void DumpPoints()
        {
            if (pendingPointsBuffer.Count == 0)
                return;
            ResetPredictedPoints();
            var downsampled = downsampler.ProcessTrajectory(pendingPointsBuffer);
            if (downsampled.Count > 0)
            {
                // All but the last downsampled point are appended, but at least one; for example,
                // 3 downsampled points add 2, and 1 adds 1.
                int cnt = Math.Max(1, downsampled.Count - 1);
                var lst = new List<GisWaypoint>(cnt);
                for (int i = 0; i < cnt; i++)
                {
                    lst.Add(downsampled[i]);
                }
                model.Append(lst);
            }
            TruncateTrajectory();

            // Removes every buffered point but the last; a single buffered point is removed too.
            // For example, 5 buffered points leave 1, and 1 leaves 0.
            int offset = Math.Max(1, pendingPointsBuffer.Count - 1);
            pendingPointsBuffer.RemoveRange(index: 0, count: offset);
        }

        private void ResetPredictedPoints()
        {
            int cnt = currentPredictionPointsCount;
            currentPredictionPointsCount = 0;
            lastPredictedPoint = null;
            // Passes the first predicted index, Count minus the prediction count, to DeleteTail.
            if (cnt != 0)
                model.DeleteTail(model.Count - cnt);
        }

        private void TruncateTrajectory()
        {
            if ((MaxDuration.HasValue) && (model.Count >= 2))
            {
                TimeSpan totalTime = model.Last.Time - model.First.Time;
                if (totalTime > MaxDuration.Value)
                {
                    // The cut time lies 20% of MaxDuration inside the limit, so trimming is not
                    // repeated on every dump. With 100 s allowed and the last point at 130 s, the
                    // cut time is 130 − 100 + 20 = 50 s.
                    TimeSpan fractionMargin = TimeSpan.FromTicks((long)(MaxDuration.Value.Ticks * 0.2));
                    int startIndex = model.FindPointIndexByTime(model.Last.Time - MaxDuration.Value + fractionMargin);
                    int numberOfPointsToRemove = startIndex;
                    if (numberOfPointsToRemove > 0)
                    {
                        // Trimming is skipped if it would leave fewer than two points.
                        if (numberOfPointsToRemove <= model.Count - 2)
                            model.Delete(0, startIndex);
                    }
                }
            }
        }

        private int GetRealPointsCount()
        {
            return model.Count - currentPredictionPointsCount;
        }

        private int GetLastRealPointIndex()
        {
            int realPointsCount = GetRealPointsCount();
            // Returns −1 when there are no real points.
            if (realPointsCount <= 0)
                return -1;
            return realPointsCount - 1;
        }

        private int GetFirstPredictedPointIndex()
        {
            if (currentPredictionPointsCount > 0)
                return model.Count - currentPredictionPointsCount;
            return -1;
        }

        private void OnModelChanged(WaypointModel model, EventArgs info)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
