/*
 * Downsamples a geodetic trajectory: it converts waypoints to ECEF, lets a subclass choose where
 * each segment ends, and emits one output waypoint per segment start. ProcessTrajectory drives the
 * loop, using each returned segment end as the next base. GetNewSpeedForSegment gives each output
 * point the mean speed over its segment. A LongTask object, shared with callers through
 * GetLongTaskNotifier, carries cancellation and progress.
 */
namespace TortaNia.Services.GisMath
{
    using TalriTiaAppUtilities.Common;
    using TortaNia.BaseTypes;
    using TortaNia.Services.Converters;
    using System;
    using System.Collections.Generic;

    public abstract class AbstractTrajectoryDownsampler : ITrajectoryTransformer
    {
        private readonly LongTask longTaskNotifier;

        protected abstract LinkedListNode<EcefWaypoint> GetSegmentEnd(LinkedList<EcefWaypoint> points, LinkedListNode<EcefWaypoint> basePoint);

        public AbstractTrajectoryDownsampler() 
        {
            this.longTaskNotifier = new LongTask();
        }

        public LongTask GetLongTaskNotifier() 
        {
            return this.longTaskNotifier;
        }

        /// <summary>
        /// Returns a new list and leaves the input untouched. An empty route yields an empty list,
        /// and a cancel stops the loop early and returns the points built so far.
        /// </summary>
        public IList<GisWaypoint> ProcessTrajectory(IList<GisWaypoint> route)
        {
            LinkedList<EcefWaypoint> linkedWaypoints = new LinkedList<EcefWaypoint>();
            foreach (var waypoint in route)
            {
                linkedWaypoints.AddLast(new EcefWaypoint(GisLlaEcef.ToEcef(waypoint), waypoint.Speed, waypoint.Time));
            }

            List<GisWaypoint> waypoints = new List<GisWaypoint>();
            LinkedListNode<EcefWaypoint> newTimeBase = linkedWaypoints.First;
            // Output times start at the first input time and grow by each segment's duration, so
            // every emitted time equals its base point's original time.
            TimeSpan newSegmentTime = (newTimeBase == null) ? new TimeSpan(0) : newTimeBase.Value.Time;

            // Clears an earlier cancel so that a reused instance can run again.
            this.longTaskNotifier.ResetCanceled();
            this.longTaskNotifier.SetProgressRange(0, linkedWaypoints.Count - 1);

            while(newTimeBase != null && this.longTaskNotifier.IsNotCanceled()) 
            {
                var segmentEnd = GetSegmentEnd(linkedWaypoints, newTimeBase);
                if (segmentEnd != null)
                {

                    double segmentSpeed;
                    TimeSpan segmentTimeSpan;
                    GetNewSpeedForSegment(newTimeBase, segmentEnd, out segmentSpeed, out segmentTimeSpan);

                    waypoints.Add(new GisWaypoint(GisLlaEcef.ToLla(newTimeBase.Value.EcefPosition), segmentSpeed, newSegmentTime));
                    newSegmentTime = newSegmentTime.Add(segmentTimeSpan);
                }
                else
                {
                    // Only reached when the base has no following node, so the final point keeps
                    // its own recorded speed.
                    waypoints.Add(new GisWaypoint(GisLlaEcef.ToLla(newTimeBase.Value.EcefPosition), newTimeBase.Value.Speed, newSegmentTime));
                }

                newTimeBase = segmentEnd;
            }

            this.longTaskNotifier.UpdateProgress(linkedWaypoints.Count);
            return waypoints;
        }

        /// <summary>
        /// Takes the straight-line ECEF distance between the ends over their time difference.
        /// Example: ends 100 units and 20 s apart give a speed of 5. A near-zero distance or
        /// duration falls back to the start point's speed, which also avoids dividing by zero.
        /// </summary>
        protected static void GetNewSpeedForSegment(LinkedListNode<EcefWaypoint> startPoint, LinkedListNode<EcefWaypoint> endPoint, out double speed, out TimeSpan segmentTimeDelta)
        {
            segmentTimeDelta = endPoint.Value.Time - startPoint.Value.Time;
            var timeDeltaSeconds = segmentTimeDelta.TotalSeconds;
            var distance = OrthoPoint.Distance(startPoint.Value.EcefPosition, endPoint.Value.EcefPosition);

            speed = distance <= 0.0001 || timeDeltaSeconds <= 0.000000001 ? startPoint.Value.Speed : distance / timeDeltaSeconds;
        }

        /// <summary>
        /// Counts nodes from First until searchedNode is met. A node not in the list gives
        /// points.Count.
        /// </summary>
        private int GetEcefPointNodeIndex(LinkedListNode<EcefWaypoint> searchedNode, LinkedList<EcefWaypoint> points)
        {
            int nodeIndex = 0;
            LinkedListNode<EcefWaypoint> currentNode = points.First;
            while(currentNode != null && currentNode != searchedNode)
            {
                nodeIndex++;
                currentNode = currentNode.Next;
            }
            return nodeIndex;
        }

        protected abstract class AbstractAccuracyDetector
        {
            /// <summary>
            /// In AbsoluteErrorAccuracyDetector a null value skips the speed comparison entirely.
            /// </summary>
            protected double? speedThreshold;

            public abstract bool CheckForAccuracy(Line approximationLine, LinkedListNode<EcefWaypoint> startPoint, LinkedListNode<EcefWaypoint> endPoint);

            public AbstractAccuracyDetector(double? speedChangeThreshold)
            {
                this.speedThreshold = speedChangeThreshold;
            }
        }

        /// <summary>
        /// Uses the same CheckForAccuracy signature as AbstractAccuracyDetector, but without the
        /// shared speed threshold.
        /// </summary>
        protected interface IAccuracyDetector 
        {
            bool CheckForAccuracy(Line approximationLine, LinkedListNode<EcefWaypoint> startPoint, LinkedListNode<EcefWaypoint> endPoint);
        }
    }
}
