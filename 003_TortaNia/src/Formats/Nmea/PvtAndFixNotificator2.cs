using System;
using System.Linq;
using TortaNia.BaseTypes;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Messages;
using static TalriTiaNmea.Services.Messages.NmeaMovementTracker;  // for TrackedParams enum
using TortaNia.Services.Converters;
using TortaNia.Services.GisMath;
using TalriTiaNmea.BaseTypes;

namespace TortaNia.Formats.Nmea
{
    /// <summary>
    /// Immutable snapshot of a position together with the speed and heading computed towards the
    /// next full position.
    /// </summary>
    public class PvtPoint
    {
        /// <summary>
        /// GPS-era based date and time
        /// </summary>
        public readonly DateTime Time;
        public readonly GisGeoPointConst Position;
        /// <summary>
        /// m/s
        /// </summary>
        public readonly double Speed;
        /// <summary>
        /// In degrees
        /// </summary>
        public readonly double Heading;

        public PvtPoint(DateTime dateTime, GisGeoPointConst position, double speed, double heading)
        {
            Time = dateTime;
            Position = position;
            Speed = speed;
            Heading = heading;
        }
    }

    /// <summary>
    /// Provides converted version of NMEA parsers output data.
    /// View model delegates are invoked on let process result information.
    /// Can produce points without time and date!!!
    /// </summary>
    /// <remarks><para>
    /// Extended: Never drops point if there is no full position available. 3 events in total: ExtendedPositionNotification,
    /// PositionNotification (only with full position available) and FixNotification (only on RMC and GGA available in epoch).
    /// </para></remarks>
    public class PvtAndFixNotificator2 : INmeaTracker
    {
        private readonly NmeaMovementTracker movementTracker;

        public PvtAndFixNotificator2()
        {
            // Registers three sets: full position, surface-only position, and fix data. Each one
            // is reported separately.
            movementTracker = new NmeaMovementTracker(fullPositionParamsSet, surfacePositionParamsSet, fixParamsSet);
            movementTracker.MovementParamsReceived += OnMovementParamsReceived;
            // Lets epochs with an invalid fix still carry RMC date and time, so points are not
            // dropped for lack of time.
            movementTracker.InvalidFixMode = NmeaTimeTracker.InvalidFixHandling.AcceptRmcDateTime;    // When getting 3D forwards mode use raw RMC time

            Reset();
        }

        #region Events' notifier components

        static readonly TrackedParams fullPositionParamsSet = TrackedParams.SurfacePosition | TrackedParams.Altitude;
        static readonly TrackedParams surfacePositionParamsSet = TrackedParams.SurfacePosition;
        static readonly TrackedParams fixParamsSet = TrackedParams.FixQuality | TrackedParams.RmcValidity;


        /// <summary>
        /// Last full (3D) point; speed is measured from it to the next one. Null means there is no
        /// previous point or it has been invalidated.
        /// </summary>
        GisNmeaPoint prev3dPoint;
        /// <summary>
        /// Generated once per epoch with full position available.
        /// </summary>
        public event System.Action<GisNmeaPoint> PositionNotification;

        /// <summary>
        /// Generated with previous full position and speed calculated to the current one, or when the previous position becomes invalid.
        /// </summary>
        public event System.Action<PvtPoint, bool> ExtendedPositionNotification;

        /// <summary>
        /// Generated once of epoch with <see cref="fixParamsSet">required fix data</see>
        /// </summary>
        public event System.Action<TalriTiaNmea.BaseTypes.FixQuality, bool, NmeaDateTime> FixNotification;

        /// <summary>
        /// Occurs when current time jumped back comparing to previously registered (jumped over not less than threshold [1 sec])
        /// </summary>
        public event Action<NmeaTimeTracker.TimeJumpInfo> TimeJumpedBack
        {
            add { movementTracker.TimeJumpedBack += value; }
            remove { movementTracker.TimeJumpedBack -= value; }
        }

        /// <summary>
        /// Occurs when GPS-ERA based time correction detects not absurd resulting date and time and gets ready for application.
        /// </summary>
        public event Action<GpsEraDateTimeCorrector.CorrectionInfo> GpsEraCorrectionApplied
        {
            add { movementTracker.GpsEraCorrectionApplied += value; }
            remove { movementTracker.GpsEraCorrectionApplied -= value; }
        }

        #endregion

        #region Public routines

        public TalriTiaNmea.Constants.NmeaMsgIdSet RequiredMessages { get { return movementTracker.RequiredMessages; } }

        /// <summary>
        /// When epoch ticked pulse all need notifications delegate and calls it.
        /// </summary>
        /// <param name="msg"></param>
        public void Feed(NmeaMsg msg)  // must be threadsafe
        {
            movementTracker.Feed(msg);
        }

        public void Reset()
        {
            movementTracker.Reset();
            // Clears the previous point so no speed is computed across a reset.
            prev3dPoint = null;
        }

        /// <param name="refDateTimeUtc">If not null - compare received time to this value and try to correct it. If null - time correction disabled</param>
        public void SetReferenceTime(DateTime? refDateTimeUtc)
        {
            movementTracker.ReferenceTimeUtc = refDateTimeUtc;
        }

        #endregion

        /// <summary>
        /// The fix block runs before the extended-position block, so an invalid fix clears
        /// prev3dPoint before any later call can use it for speed.
        /// </summary>
        private void OnMovementParamsReceived(NmeaMovementTracker.MovementTrackerEventArgs args)
        {
            #region Horizontal position available
            // The full-position set is also handled by the extended block further down; both
            // blocks can act on one call.
            if (args.TrackedParamsSet == fullPositionParamsSet)
            {
                if (args.AllValid)
                {
                    var pos = new GisGeoPointConst(args.MovementParams.SurfacePos.Latitude, args.MovementParams.SurfacePos.Longitude, args.MovementParams.Altitude.Value);
                    var point = new GisNmeaPoint(movementTracker.Time, pos, 0);
                    PositionNotification?.Invoke(point);
                }
            }
            #endregion
            
            #region Fix validity and type (if RMC and GGA)
            else if (args.TrackedParamsSet == fixParamsSet)
            {
                if (args.AllValid)
                {
                    FixNotification?.Invoke(args.MovementParams.FixQuality.Value, args.MovementParams.RmcValidity.Value, movementTracker.NmeaTime);
                }

                // A nullable comparison: an unknown (null) fix quality or RMC validity counts as
                // not invalid, so only an explicit invalid value or a false flag reaches the
                // branch below.
                if (args.MovementParams.FixQuality != FixQuality.Invalid && args.MovementParams.RmcValidity != false)   // Try to use same speed/course when no information comes
                {
                }
                else if (prev3dPoint != null)    // Initialized at least once and now point should be marked invalid
                {
                    const double errorValue = 0;
                    const bool errorFlag = true;

                    // Emits the last held point once with zero speed and heading; the flag is true
                    // in this case.
                    ExtendedPositionNotification?.Invoke(new PvtPoint(prev3dPoint.Time, prev3dPoint.Pos, errorValue, errorValue), errorFlag);
                    // Cleared so the invalidation is sent only once and the next speed does not
                    // span the gap.
                    prev3dPoint = null;
                }
            }
            #endregion
            
            #region Object created in one place and changed in different ways. In the end object is cloned

            if ((args.TrackedParamsSet == fullPositionParamsSet) || (args.TrackedParamsSet == surfacePositionParamsSet))
            {
                if (args.AllValid)
                {
                    // Surface-only epochs have no altitude, so 0 is used instead.
                    GisGeoPointConst pos = new GisGeoPointConst(args.MovementParams.SurfacePos.Latitude, args.MovementParams.SurfacePos.Longitude, args.MovementParams.Altitude ?? 0);
                    var point = new GisNmeaPoint { Time = movementTracker.Time, Pos = pos };

                    if (args.MovementParams.SpeedOverGroundKnots != null)
                        point.SpeedOverGround = GisUnits.SpeedKtToMs(args.MovementParams.SpeedOverGroundKnots.Value);

                    // Speed is computed only between full positions; surface-only points never
                    // update prev3dPoint.
                    bool speedAvailable = args.TrackedParamsSet == fullPositionParamsSet;
                    if (speedAvailable)
                    {
                        if (prev3dPoint != null)
                        {
                            // The speed belongs to the previous point, so each extended
                            // notification lags one full epoch behind.
                            double speed = GisSpeed.GetSpeedMagnitude(prev3dPoint, point, 0);
                            double heading = args.MovementParams.Heading ?? 0;
                            
                            // Clamps values such as a very large speed from a near-zero time step
                            // to 299792458 m/s.
                            speed = Math.Min(speed, 299792458.0);   // Speed of light is upper limit!
                            ExtendedPositionNotification?.Invoke(new PvtPoint(prev3dPoint.Time, prev3dPoint.Pos, speed, heading), false);
                        }

                        // Stored only after it has been used as the end point, so the next epoch
                        // measures from this one.
                        prev3dPoint = point;
                    }
                }
            }
            #endregion
        }
    }
}
