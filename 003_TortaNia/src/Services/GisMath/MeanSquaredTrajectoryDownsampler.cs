/*
 * Simplifies a trajectory of ECEF waypoints. From each base point, it finds the farthest later
 * point whose straight chord keeps the root-mean-square distance of the covered points below
 * maxError. GetSegmentEnd first picks a candidate end. That is either the last node, or the node
 * reached before an optional path-length cap or a stationary segment stops the walk. It then steps
 * backwards until MeanSquaredAccuracyDetector accepts the chord. An optional speed threshold also
 * rejects a chord when a covered point's speed differs too much from the base point's speed.
 */
using System;
using System.Collections.Generic;
using TortaNia.BaseTypes;

namespace TortaNia.Services.GisMath
{
    /// <summary>
    /// Downsampling algorithm based on approximation error meansquared value for region.
    /// </summary>
    /// <inheritdoc />
    public class MeanSquaredTrajectoryDownsampler : AbstractTrajectoryDownsampler
    {
        private readonly MeanSquaredAccuracyDetector accuracyDetector;
        /// <summary>
        /// Zero or less disables the length cap, and the search then starts from the list's last
        /// node.
        /// </summary>
        private readonly double maxLengthForDownsampling;

        public MeanSquaredTrajectoryDownsampler(
            double maxError,
            double? speedThreshold,
            double maxDownsampledSegmentLengh = 0.0)
        {
            accuracyDetector = new MeanSquaredAccuracyDetector(maxError, speedThreshold);
            maxLengthForDownsampling = maxDownsampledSegmentLengh;
        }

        protected override LinkedListNode<EcefWaypoint>
            GetSegmentEnd(LinkedList<EcefWaypoint> ecefPoints,
                LinkedListNode<EcefWaypoint> basePoint)
        {
            LinkedListNode<EcefWaypoint> approximationLineEnd;
            if (maxLengthForDownsampling <= 0.0)
            {
                approximationLineEnd = ecefPoints.Last;
            }
            else
            {
                var curLength = 0.0;
                var pointIterator = basePoint;
                var isStop = false;
                // Walks forward while the summed segment lengths stay within the cap. With a cap
                // of 100 and segments of 40, 50 and 30, it stops on the second node after base, at
                // 90.
                while (pointIterator.Next != null && !isStop)
                {
                    var segmentLength = OrthoPoint.Distance(pointIterator.Value.EcefPosition, pointIterator.Next.Value.EcefPosition);
                    if (curLength + segmentLength > maxLengthForDownsampling)
                    {
                        isStop = true;
                    }
                    else if (EcefWaypoint.CheckSegmentStationary(pointIterator.Value, pointIterator.Next.Value))
                    {
                        isStop = true;
                    }
                    else
                    {
                        curLength += segmentLength;
                        pointIterator = pointIterator.Next;
                    }
                }

                approximationLineEnd = pointIterator;
                // If the first segment already breaks the cap or is stationary, the base's
                // neighbour is used so the result still moves forward.
                if (basePoint == approximationLineEnd)
                {
                    approximationLineEnd = basePoint.Next;
                }
            }

            var isValid = false;
            // Shrinks the candidate one node at a time until the chord passes the accuracy check.
            // The base's direct neighbour is returned without a check.
            while ((approximationLineEnd != null) && (approximationLineEnd != basePoint.Next) && (!isValid))
            {
                var testSegment = new Line(basePoint.Value.EcefPosition, approximationLineEnd.Value.EcefPosition);
                var checkForAccuracy = accuracyDetector.CheckForAccuracy(testSegment, basePoint, approximationLineEnd);
                if (checkForAccuracy)
                {
                    isValid = true;
                }
                else
                {
                    approximationLineEnd = approximationLineEnd.Previous;
                }	
            }

            return approximationLineEnd;
        }

        protected class MeanSquaredAccuracyDetector : AbstractAccuracyDetector
        {
            private readonly double maxError;

            public MeanSquaredAccuracyDetector(double maxErrorLevel, double? speedChangeThreshold) :
                base(speedChangeThreshold)
            {
                maxError = maxErrorLevel;
            }

            /// <summary>
            /// Averages squared chord distances over the nodes from startPoint up to, but not
            /// including, endPoint. Distances 0, 3 and 4 give sqrt(25/3) ≈ 2.89, which passes when
            /// maxError is 3.
            /// </summary>
            public override bool CheckForAccuracy(
                Line approximationLine,
                LinkedListNode<EcefWaypoint> startPoint,
                LinkedListNode<EcefWaypoint> endPoint)
            {
                // Identical start and end nodes span no points and are accepted.
                if (startPoint == endPoint)
                {
                    return true;
                }

                uint nPoints = 0;
                var squareSum = 0.0;

                var node = startPoint;
                // endPoint must lie after startPoint in the same list, because the loop follows
                // Next until it reaches it.
                do
                {
                    var approxError = approximationLine.DistanceTo(node.Value.EcefPosition);
                    squareSum += approxError * approxError;
                    // When a threshold is set, any point whose speed differs from the start
                    // point's by more than that rejects the chord at once.
                    if (speedThreshold != null)
                    {
                        var deltaSpeed = Math.Abs(node.Value.Speed - startPoint.Value.Speed);
                        if (deltaSpeed > speedThreshold.Value)
                        {
                            return false;
                        }
                    }

                    node = node.Next;
                    nPoints++;
                } while (node != endPoint);

                if (nPoints > 0)
                {
                    var error = Math.Sqrt(squareSum / nPoints);
                    return error < maxError;
                }

                return true;
            }
        }
    }
}
