/*
 * Simplifies a trajectory by merging runs of consecutive waypoints into straight segments whose
 * points stay within a fixed distance of the segment's chord. The base class's loop calls
 * GetSegmentEnd with the current segment start. That method grows the segment one node at a time
 * and asks the nested detector whether every point from the start up to the candidate end still
 * fits a line drawn from start to candidate. The detector also rejects a candidate when speed
 * drifts from the start speed beyond an optional threshold, or when a stationary step is found.
 */
using TortaNia.BaseTypes;
using System;
using System.Collections.Generic;

namespace TortaNia.Services.GisMath
{
    public class AbsoluteTrajectoryDownsampler : AbstractTrajectoryDownsampler
    {
        private readonly AbsoluteErrorAccuracyDetector accuracyDetector;

        public AbsoluteTrajectoryDownsampler(double maxError, double? speedThreshold)
        {
            this.accuracyDetector = new AbsoluteErrorAccuracyDetector(maxError, speedThreshold);
        }


        /// <summary>
        /// Returns the furthest node that can still close a segment from basePoint, which is at
        /// least basePoint.Next, or null when basePoint is the last node. Example with nodes A, B,
        /// C, D and base A: the end starts at B; line A-C checks A and B and passes, so the end
        /// becomes C; line A-D checks A, B and C and fails, so C is returned.
        /// </summary>
        protected override LinkedListNode<EcefWaypoint> GetSegmentEnd(LinkedList<EcefWaypoint> points, LinkedListNode<EcefWaypoint> basePoint)
        {
            LinkedListNode<EcefWaypoint> finalPoint = basePoint.Next;

            bool finished = false;
            uint approxIterations = 0;
            
            while ((finalPoint != null) && (!finished))
            {
                var newLastPoint = finalPoint.Next;
                
                
                // The current end is the last node, so no longer candidate exists and it is kept.
                if (newLastPoint == null)
                {
                    finished = true;
                }
                else 
                {
                    var approxLine = new Line(basePoint.Value.EcefPosition, newLastPoint.Value.EcefPosition);
                    var matchesCondition = this.accuracyDetector.CheckForAccuracy(approxLine, basePoint, newLastPoint);
                    if (!matchesCondition)
                    {
                        finished = true;
                    }
                    else 
                    {
                        finalPoint = newLastPoint;
                    }
                }
         
                ++approxIterations;
            }

            return finalPoint;
        }

        protected class AbsoluteErrorAccuracyDetector : AbstractTrajectoryDownsampler.AbstractAccuracyDetector
        {
            private double maxError;
            
            public AbsoluteErrorAccuracyDetector(double maxError, double? speedChangeThreshold)
                :base(speedChangeThreshold)
            {
                this.maxError = maxError;
            }
            
            public override bool CheckForAccuracy(Line approximationLine, LinkedListNode<EcefWaypoint> startPoint, LinkedListNode<EcefWaypoint> endPoint)
            {
                var checkedPoint = startPoint;

                // The do-while always tests startPoint and stops before endPoint, so the end node
                // itself is never tested; endPoint must follow startPoint in the same list.
                do
                {
                    var distance = approximationLine.DistanceTo(checkedPoint.Value.EcefPosition);
                    if (distance > this.maxError)
                    {
                       return false;
                    }

                    //Check for speed change. If speedChangeTrheshold is not defined do not perform the check
                    if (this.speedThreshold != null)
                    {
                        // Speed is compared with the segment's start speed, not the previous
                        // point's, so a slow gradual drift also ends the segment once it passes
                        // the threshold.
                        var speedDelta = Math.Abs(checkedPoint.Value.Speed - startPoint.Value.Speed);
                        
                        if (speedDelta > (double)this.speedThreshold)
                        {
                            return false;
                        }
                    }

                    //Check if segment is not stationary. If it is accuracy is corrupted and point will be passed to new segment
                    if (checkedPoint.Next != null && EcefWaypoint.CheckSegmentStationary(checkedPoint.Value, checkedPoint.Next.Value))
                    {
                        return false;
                    }

                    checkedPoint = checkedPoint.Next;
                }
                while (checkedPoint != endPoint);

                return true;
            }
        }
    }
}
