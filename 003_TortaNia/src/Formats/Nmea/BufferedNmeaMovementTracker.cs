using System;
using System.Collections.Generic;
using System.Linq;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;
using TortaNia.Services.GisMath;
using TalriTiaNmea.BaseTypes;
using TalriTiaNmea.Constants;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Messages;

namespace TortaNia.Formats.Nmea
{
    /// <summary>
    /// this object closely watches NMEA stream and transforms fragments of low-level NMEA data into complete "movement params" objects
    /// These complete objects are then fed to the event for usage by other code.
    /// Current version computes Epoch duration by its own with the help of NmeaTimeTracker.
    /// </summary>
    public class BufferedNmeaMovementTracker : INmeaTracker
	{
	    [Flags]
        public enum TrackedParams
	    {
	        DateTime = 1 << 0,
	        FullSpeed = 1 << 1,
	        SpeedOverGround = 1 << 2,
	        FullPosition = 1 << 4,
	        SurfacePosition = 1 << 5,
	        FixStatus = 1 << 6,
	        /// <summary>
	        /// All sets every bit, so HasFlag is true for every tracked parameter.
	        /// </summary>
	        All = int.MaxValue
	    }

	    /// <summary>
	    /// This set leaves out FullSpeed because that needs two epochs. Both sets skip bit 3.
	    /// </summary>
	    public const TrackedParams AllSingleEpochParams = TrackedParams.DateTime | TrackedParams.SpeedOverGround | TrackedParams.FullPosition | TrackedParams.SurfacePosition | TrackedParams.FixStatus;
        public const TrackedParams AllParams = TrackedParams.DateTime | TrackedParams.FullSpeed | TrackedParams.SpeedOverGround | TrackedParams.FullPosition | TrackedParams.SurfacePosition | TrackedParams.FixStatus;

	    /// <summary>
        /// This event doesn't relate to Time event of NmeaTimeTracker
	    /// </summary>
		public event EventHandler TimeInvalidated
	    {
	        add { timeTracker.Invalidated += value; }
	        remove { timeTracker.Invalidated -= value; }
	    }
		
        /// <summary>
        /// Major time tracking parameter.
        /// </summary>
		public NmeaTimeTracker.InvalidFixHandling InvalidFixMode
	    {
	        get { return timeTracker.InvalidFixMode; }
	        set { timeTracker.InvalidFixMode = value; }
	    }

        /// <summary>
        /// must be UTC
        /// </summary>
        public DateTime DefaultDateTime
	    {
	        get { return timeTracker.DefaultDate; }
	        set { timeTracker.DefaultDate = value; }
	    }

        public DateTime? ReferenceTimeUtc
        {
            get { return timeTracker.ReferenceTimeUtc; }
            set { timeTracker.ReferenceTimeUtc = value; }
        }

        public DateTime Time { get { return timeTracker.CurrentDateTime; } }

        public NmeaDateTime NmeaTime { get { return timeTracker.CurrentNmeaDateTime; } }

	    public event Action<NmeaTimeTracker.TimeJumpInfo> TimeJumpedBack
	    {
            add { timeTracker.TimeJumpedBack += value; }
		    remove { timeTracker.TimeJumpedBack -= value; }
	    }

		public event Action<GpsEraDateTimeCorrector.CorrectionInfo> GpsEraCorrectionApplied
	    {
		    add { timeTracker.GpsEraCorrectionApplied += value; }
		    remove { timeTracker.GpsEraCorrectionApplied -= value; }
	    }

	    /// <summary>
	    /// event fired whenever a snapshit of coordinates and speed are taken. Given all provided constraints are satisfied.
	    /// </summary>
	    public event Action<MovementTrackerEventArgs> MovementParamsReceived;

		/// <summary>
		/// event fired with simplistic PVT point. It's poor because it uses linear speed based position recovery.
        /// But it's the only available for old style RMC messages
		/// </summary>
		public event Action<PvtPoint> UniversalPvtPointNotification;

        public struct MovementData
		{
			public NmeaDateTime? DateTime;
			public FixQuality? FixQuality;
			public bool? RmcValidity;

            public NmeaGeoPoint SurfacePos;
			public double? Altitude;

            public double? Heading;
            public double? SpeedOverGround;
			public double? FullSpeed;

            public GisGeoPointConst? FullPosition
            {
                get
                {
                    // Full position needs both a surface position and an altitude, otherwise it is
                    // null.
                    if (SurfacePos == null || Altitude == null)
                        return null;
                    return new GisGeoPointConst(SurfacePos.Latitude, SurfacePos.Longitude, Altitude.Value);
                }
            }
		}

		public class MovementTrackerEventArgs
		{
			public readonly MovementData MovementParams;
			public MovementTrackerEventArgs(MovementData p)
            { this.MovementParams = p; }
		}

	    private NmeaTimeTracker timeTracker = new NmeaTimeTracker();
        private List<IMovementDataDetector> detectors = new List<IMovementDataDetector>();

        public BufferedNmeaMovementTracker(TrackedParams paramsToTrack)
	    {
            // NmeaPoint building consistency
		    if (paramsToTrack.HasFlag(TrackedParams.FixStatus))
		        detectors.Add(new FixDetector());
            // FullPosition takes priority: the detector is surface-only only when FullPosition is
            // not requested.
            if (paramsToTrack.HasFlag(TrackedParams.FullPosition) || paramsToTrack.HasFlag(TrackedParams.SurfacePosition))
                detectors.Add(new PositionDetector(!paramsToTrack.HasFlag(TrackedParams.FullPosition)));
		    if (paramsToTrack.HasFlag(TrackedParams.FullSpeed))
		        detectors.Add(new FullSpeedDetector());
		    if (paramsToTrack.HasFlag(TrackedParams.SpeedOverGround))
		        detectors.Add(new SpeedOverGroundDetector());
		    if (paramsToTrack.HasFlag(TrackedParams.DateTime))
		        detectors.Add(new DateTimeDetector());
	        
            // Reset empties the queue, so the first message always starts a new head.
            Reset();
	    }

		public void Reset()
		{
            timeTracker.Reset();
            ResetValues();
		}

		public NmeaMsgIdSet RequiredMessages { get { return new NmeaMsgIdSet(NmeaMsgId.Gga, NmeaMsgId.Rmc); } }
		public void Feed(NmeaMsg msg)
		{
		    // Only GGA and RMC are handled. Other message ids are ignored.
		    if (msg.MsgId == NmeaMsgId.Gga)
		    {
                var gga = (NmeaMsgGga) msg;
		        Feed(gga);
		    }
		    else if (msg.MsgId == NmeaMsgId.Rmc)
		    {
                var rmc = (NmeaMsgRmc)msg;
                Feed(rmc);
            }
		}

        protected void Feed(NmeaMsgGga gga)
        {
            var timeTrackingResult = timeTracker.Feed(gga);

            bool isFixGood = gga.FixQuality != null && gga.FixQuality != FixQuality.Invalid;

            AdvanceHeadIfNeeded(timeTrackingResult);

            if (queue.Head != null)
            {
                // Position is taken only for a good fix and unfrozen time. Fix quality, by
                // contrast, is always recorded, so detectors can still see a bad fix through
                // FixIsBad.
                if (isFixGood && !timeTrackingResult.Frozen)
                {
                    queue.Head.SurfacePos = gga.GeoPoint;
                    queue.Head.Altitude = gga.GetHaeAltitude();
                }

                queue.Head.FixQuality = gga.FixQuality;

                if (timeTrackingResult.TimeBeingTracked)
                {
                    queue.Head.DateTime = timeTrackingResult.CurrentTrackedTime;
                    queue.Head.DateTimeFrozen = timeTrackingResult.Frozen;
                }
            }

            ProcessQueue();
        }

        protected void Feed(NmeaMsgRmc rmc)
        {
            var timeTrackingResult = timeTracker.Feed(rmc);

            AdvanceHeadIfNeeded(timeTrackingResult);

            if (queue.Head != null)
            {
                // Speed, heading and position come only from a valid RMC with unfrozen time.
                // RmcValidity is set in either case.
                if (rmc.Validity && !timeTrackingResult.Frozen)
                {
                    queue.Head.SpeedOverGroundKnots = rmc.SpeedOverGroundKnots;
                    queue.Head.Heading = rmc.CourseOverGround;
                    queue.Head.SurfacePos = rmc.GeoPoint;
                }

                if (timeTrackingResult.TimeBeingTracked)
                {
                    queue.Head.DateTime = timeTrackingResult.CurrentTrackedTime;
                    queue.Head.DateTimeFrozen = timeTrackingResult.Frozen;
                }

                queue.Head.RmcValidity = rmc.Validity;
            }

            ProcessQueue();
        }

	    private void AdvanceHeadIfNeeded(NmeaTimeTracker.TimeTrackingResult timeTrackingResult)
	    {
            bool isNewEpoch = timeTrackingResult.EpochChange != null;

            // The step length is stored on the record being closed, before the head moves.
            // GetFullSpeed later reads it as the time between this record and the next.
            if (isNewEpoch && timeTrackingResult.EpochChange.StepMonotonic)
	        {
	            if (queue.Head != null)
                    queue.Head.Duration = timeTrackingResult.EpochChange.MonotonicTimeStep;
	        }
	        
	        // A new head record is started on every epoch change, and also on every message while
	        // time is not being tracked. In that mode each message gets its own record.
	        if (isNewEpoch || !timeTrackingResult.TimeBeingTracked)
	            queue.AdvanceHead();
	    }

        #region Low-Level Data
        private class LowLevelData
	    {
	        public NmeaDateTime? DateTime;
	        public bool DateTimeFrozen;
            public TimeSpan? Duration;

            public NmeaGeoPoint SurfacePos;
	        public double? Altitude;

	        public double? Heading;
            public double? SpeedOverGroundKnots;
	        public FixQuality? FixQuality;

	        public bool? RmcValidity;

	        public bool FixIsBad
	        {
                get { return (RmcValidity != null && !RmcValidity.Value) || (FixQuality != null && FixQuality.Value == TalriTiaNmea.BaseTypes.FixQuality.Invalid); }
	        }
        }

	    private class LowLevelDataQueue
	    {
	        private const int maxSize = 3;

	        private Queue<LowLevelData> q = new Queue<LowLevelData>();

	        private LowLevelData currentDataRef;
	        public LowLevelData Head { get { return currentDataRef; }}

	        public void Clear()
	        {
	            q.Clear();
                currentDataRef = null;
	        }

	        public void AdvanceHead()
	        {
	            currentDataRef = new LowLevelData();
	            q.Enqueue(currentDataRef);

	            // The queue holds at most three records. When a fourth is added, the oldest is
	            // dropped without telling the detectors, so their offsets are not adjusted for it.
	            if (q.Count > maxSize)
	                RemoveTail();
	        }

	        public void RemoveTail(int count = 1)
	        {
	            while (count-- > 0)
	                q.Dequeue();

	            // If the queue empties, Head becomes null, and later GGA or RMC data is ignored
	            // until AdvanceHead runs again.
	            if (q.Count == 0)
	                currentDataRef = null;
	        }

	        public LowLevelData[] GetQueueArray()
	        {
	            return q.ToArray();
	        }
	    }
	    #endregion
	    private readonly LowLevelDataQueue queue = new LowLevelDataQueue();

	    private MovementData preparedData = new MovementData();

	    private void NotifyMovementData(MovementData data)
	    {
            if (MovementParamsReceived != null)
			    MovementParamsReceived(new MovementTrackerEventArgs(data));
	    }

		#region MovementDataAccumulator
		/// <summary>
		/// Accumulate MovementDataDetector outputs in queue, moving along queue data
		/// </summary>
	    private interface IMovementDataDetector
		{
			/// <param name="queueData">The whole available input queue</param>
		    void Process(LowLevelData[] queueData, ref MovementData outputData);
			int GetQueueAdvance();
		    void OnQueueTailCut(int count);
		}

		private abstract class AbstractMovementDataDetector : IMovementDataDetector
		{
		    protected int offset;

		    public abstract void Process(LowLevelData[] queueData, ref MovementData outputData);

		    public int GetQueueAdvance()
		    {
		        return offset;
		    }

		    public void OnQueueTailCut(int count)
		    {
                if (offset < count)
                    throw new InvalidOperationException(string.Format(
                        "OnQueueTailCut: Invalid state of NMEA data tracker. cut length: {0}, offset: {1}",
                        count, offset));

		        offset -= count;
		    }
		}

        private class DateTimeDetector : AbstractMovementDataDetector
		{
            public override void Process(LowLevelData[] queueData, ref MovementData outputData)
			{
				// Each detector reads only the oldest record, queueData[0]. Once its offset is
				// positive it waits for the tail cut to bring it back to zero.
				if (offset > 0)
					return;

				var d0 = queueData[offset];
			    if (d0.DateTime != null)
			    {
			        outputData.DateTime = d0.DateTime;

			        offset++;
			        return;
			    }
				
                // the most recent one doesn't have needed data
				if (offset + 1 < queueData.Length)
				{
					offset++;
					return;
				}

				// final data
				if (d0.FixIsBad)
			    {
			        offset++;
			    }
			}
		}

        private class FixDetector : AbstractMovementDataDetector
		{
            public override void Process(LowLevelData[] queueData, ref MovementData outputData)
			{
				// one position per queue
				if (offset > 0)
					return;

				var d0 = queueData[offset];
				// one check is enough, because before queue head creation there is RMC check for validity
				// otherwise queue head have to be deleted.
				// Gga message always contain fix status, and fills queue head
				// so it is a goot enough indicator for existing fix
				if (d0.FixQuality != null && d0.RmcValidity != null)
				{
					Fill(d0, ref outputData);
					offset++;
				}
				else if (offset + 1 < queueData.Length)
				{
					Fill(d0, ref outputData);
					offset++;
				}
				else if (d0.DateTime == null)
				{
					// final chance to fill out
					Fill(d0, ref outputData);
					offset++;
				}
			}

		    private void Fill(LowLevelData d, ref MovementData outputData)
			{
				outputData.FixQuality = d.FixQuality;
				outputData.RmcValidity = d.RmcValidity;
			}
		}

        private class PositionDetector : AbstractMovementDataDetector
	    {
            private readonly bool surfaceOnly;
	        public PositionDetector(bool surfaceOnly = false)
	        {
	            this.surfaceOnly = surfaceOnly;
	        }

		    public override void Process(LowLevelData[] queueData, ref MovementData outputData)
			{
				// one position per queue
				if (offset > 0)
					return;

				var d = queueData[offset];
				if (d.SurfacePos != null)
			    {
			        // In surface-only mode a position without altitude is enough. Otherwise the
			        // detector waits for GGA altitude.
			        if (surfaceOnly || d.Altitude != null)
			        {
			            Fill(d, ref outputData);
			            offset++;
			            return;
			        }
			    }

                // the most recent one doesn't have needed data
			    if (offset + 1 < queueData.Length)
			    {
			        Fill(d, ref outputData);
			        offset++;
                    return;
			    }

			    if (d.FixIsBad)
			    {
			        Fill(d, ref outputData);
			        offset++;
			        return;
			    }

				// Frozen time means no new position will be stored in this record, so waiting
				// further would stall the queue.
				if (d.DateTimeFrozen)
				{
					offset++;
				}
			}

            private void Fill(LowLevelData d, ref MovementData outputData)
			{
			    outputData.SurfacePos = d.SurfacePos;
			    outputData.Altitude = d.Altitude;
			}
		}

        private class SpeedOverGroundDetector : AbstractMovementDataDetector
		{
            public override void Process(LowLevelData[] queueData, ref MovementData outputData)
			{
				// one crs of SOG per queue
				if (offset > 0)
					return;

				var d = queueData[offset];
				if (d.SpeedOverGroundKnots != null)
			    {
			        outputData.SpeedOverGround = GisUnits.SpeedKtToMs(d.SpeedOverGroundKnots);

			        offset++;
			        return;
			    }

                // current SOG is not defined
				// but there is potential for future data
				if (offset + 1 < queueData.Length)
				{
					offset++;
					return;
				}

				// <--- IF WE GET HERE, THEN WE HAVE NO SOG IN ANY QUEUED DATA ---->
				// <------ AND IF WE HAVE NO MORE DATA IN FUTURE ---------------->

                // as a last resort strategy - if we have a status "void" then
                // drop this low level data record to gather new portion of data
                // duration and heading comes from other sources
                if (d.FixIsBad || d.DateTimeFrozen)
                    offset++;
			}
		}

		private class FullSpeedDetector : AbstractMovementDataDetector
		{
			public override void Process(LowLevelData[] queueData, ref MovementData outputData)
			{
				if (offset > 0)
					return;

				// only one crs of full speed per queue

				var d0 = queueData[offset];
				// Full speed needs two consecutive records. With one, the detector waits unless
				// that record can no longer improve.
				if (queueData.Length < 2)
				{
					if (d0.FixIsBad || d0.DateTimeFrozen)
						offset++;

					return;
				}

				var d1 = queueData[offset + 1];

				// This requires two 3D positions and a non-zero step stored on the earlier record.
				// Without a step the speed could not be divided by time.
				if (d0.SurfacePos != null && d0.Altitude != null &&
					 d1.SurfacePos != null && d1.Altitude != null &&
					 d0.Duration != null && d0.Duration != TimeSpan.Zero)
				{
				    Fill(d0, d1, ref outputData);
					offset++;
					return;
				}

				// <------ FULL POSITION IS NOT DEFINED YET ------>

				// future data is still available
				if (offset + 2 < queueData.Length)
				{
					Fill(d0, d1, ref outputData);

					offset++;
					return;
				}

				// <------ WE ARE AT THE END OF THE QUEUE AND STILL NO ANSWER ------>

				// if one of records is "void record" - then just drop the earlier one
				if (d1.FixIsBad || d1.DateTimeFrozen)
					offset++;
			}

            private void Fill(LowLevelData d0, LowLevelData d1, ref MovementData outputData)
			{
                outputData.FullSpeed = GetFullSpeed(d0, d1);
			}
		}
		#endregion MovementDataAccumulator

		private static double GetFullSpeed(LowLevelData d0, LowLevelData d1)
		{
			// in v1 duration is represented with point pair - this variant suppose
			// that duration field is an end point
		    DateTime timeBegin = default(DateTime);
		    // Only the relative step matters: begin is DateTime zero and end is begin plus the
		    // step. For example, a 1 s step gives 0001-01-01 00:00:01.
		    DateTime timeEnd = timeBegin.Add(d0.Duration.GetValueOrDefault());

			var nmeaPoint0 = CreateNmeaPoint(d0, timeBegin);
		    var nmeaPoint1 = CreateNmeaPoint(d1, timeEnd);

            // A zero step would mean dividing by zero time, so the second point is dropped.
            // GetSpeedMagnitude then receives only the first point and speed over ground.
            if (timeEnd == timeBegin)
                nmeaPoint1 = null;

			var spd = GisSpeed.GetSpeedMagnitude(nmeaPoint0, nmeaPoint1, GisUnits.SpeedKtToMs(d0.SpeedOverGroundKnots.GetValueOrDefault()));
		    // speed of light, m/s
		    spd = Math.Min(spd, 2.99792458e+08);
			return spd;
		}

        private static GisNmeaPoint CreateNmeaPoint(LowLevelData movementParams, DateTime virtualTime)
        {
            GisNmeaPoint nmeaPoint = null;
            if (movementParams.SurfacePos != null && movementParams.Altitude != null)
            {
                nmeaPoint = new GisNmeaPoint
                {
                    Time = virtualTime,
                    Pos = new GisGeoPointConst(
                        movementParams.SurfacePos.Latitude,
                        movementParams.SurfacePos.Longitude,
                        movementParams.Altitude.Value)
                };

                if (movementParams.SpeedOverGroundKnots != null)
                {
                    nmeaPoint.SpeedOverGround = GisUnits.SpeedKtToMs((double)movementParams.SpeedOverGroundKnots);
                }
            }

            return nmeaPoint;
        }

        private void ProcessQueue()
		{
			// With no detectors nothing is consumed, the queue just rolls at its maximum size, and
			// no event is raised.
			if (detectors.Count < 1)
				return;
			var queueData = queue.GetQueueArray();
			if (queueData.Length == 0)
				return; // no available data

            foreach(var detector in detectors)
                detector.Process(queueData, ref preparedData);

            // The queue tail is cut only by the smallest offset, so a record is dropped only once
            // every detector has moved past it. One lagging detector holds back the whole queue
            // and delays the notification.
            var minRemoveOffset = detectors.Min(d => d.GetQueueAdvance());
			// A snapshot is published only when at least one record is consumed. It is then reset,
			// so fields not filled in this round stay null in the next event.
			if (minRemoveOffset > 0)
			{
                queue.RemoveTail(minRemoveOffset);
			    foreach (var detector in detectors)
			        detector.OnQueueTailCut(minRemoveOffset);

                // notify only after head moved forward
                // fo further debug junk removal
			    NotifyMovementData(preparedData);
				NotifyUniversalPvt(preparedData);

				// clean prepared data
			    preparedData = new MovementData();
			}
		}

		private void NotifyUniversalPvt(MovementData data)
		{
			if (this.UniversalPvtPointNotification != null)
			{
			    var position = data.FullPosition;
			    // A full 3D position with full speed gives the preferred point. Otherwise an
			    // approximate point is built from the surface position, speed over ground and zero
			    // altitude if it is missing.
			    if (position != null && data.FullSpeed != null)
			    {
					// A missing time becomes default(NmeaDateTime).Time.
					var tmp1 = new PvtPoint(data.DateTime.GetValueOrDefault().Time, data.FullPosition.Value, (double)data.FullSpeed, 0);
			        this.UniversalPvtPointNotification(tmp1);
			        return;
			    }

				var pos1 = data.SurfacePos;
				//call point with aproximate features
				if (pos1 != null)
				{
					var lat = pos1.Latitude;
					var lon = pos1.Longitude;
					PvtPoint tmp2 = new PvtPoint(data.DateTime.GetValueOrDefault().Time, new GisGeoPointConst(lat, lon, data.Altitude.GetValueOrDefault()), data.SpeedOverGround.GetValueOrDefault(), 0);
					this.UniversalPvtPointNotification(tmp2);
				}
			}
		}

	    private void ResetValues()
	    {
            queue.Clear();
        }
	}
}
