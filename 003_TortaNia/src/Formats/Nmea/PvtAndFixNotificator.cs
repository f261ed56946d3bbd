using System;
using TortaNia.BaseTypes;
using TalriTiaNmea.Messages;
using TalriTiaNmea.Services.Messages;
using static TalriTiaNmea.Services.Messages.NmeaMovementTracker;  // for TrackedParams enum

namespace TortaNia.Formats.Nmea
{
    /// <summary>
    /// Provides converted version of NMEA parsers output data.
    /// View model delegates are invoked on let process result information.
    /// </summary>
    /// <remarks><para>Invokes <see cref="INmeaTracker.PositionNotification">position notification</see> delegate on new position where epoch consists of GGA and
    /// RMC messages to have valid position and date. Position (calculated by GGA alone) without RMC is very wrong
    /// and can't be shown to the user like other points.
    /// </para>
    /// <para>Also handles <see cref="INmeaTracker.FixNotification">fix notification</see> delegate for epochs with GGA and RMC messages.
    /// </para></remarks>
    public class PvtAndFixNotificator : INmeaTracker
    {
        /// <summary>
        /// Receives every epoch notification; the parameter sets passed at construction decide
        /// which combinations it reports.
        /// </summary>
        private readonly NmeaMovementTracker movementTracker;

        public PvtAndFixNotificator()
        {
            // Each parameter set passed here comes back as its own MovementParamsReceived call,
            // and the handler tells them apart by comparing the set.
            movementTracker = new NmeaMovementTracker(fullPositionParamsSet, fixParamsSet);
            movementTracker.MovementParamsReceived += OnMovementParamsReceived;

            // Starts from a known empty state so the first epoch is not compared against leftover
            // data.
            Reset();
        }

        #region Events' notifier components

        /// <summary>
        /// Parameters set, which should be valid to produce full position and to call corresponding notification.
        /// </summary>
        static readonly TrackedParams fullPositionParamsSet = TrackedParams.SurfacePosition | TrackedParams.Altitude;

        /// <summary>
        /// Parameters set, which should be valid to produce fix data and to call corresponding notification.
        /// </summary>
        static readonly TrackedParams fixParamsSet = TrackedParams.FixQuality | TrackedParams.RmcValidity;


        /// <summary>
        /// Generated once on each epoch with <see cref="fullPositionParamsSet">necessary position</see>
        /// </summary>
        public event System.Action<GisNmeaPoint> PositionNotification;

        /// <summary>
        /// Generated once of epoch with <see cref="fixParamsSet">required fix data</see>
        /// </summary>
        public event System.Action<TalriTiaNmea.BaseTypes.FixQuality, bool, NmeaDateTime> FixNotification;

        /// <summary>
        /// Occurs when current time jumped back comparing to previously registered (jumped over not less than threshold [1 sec])
        /// </summary>
        public event Action<NmeaTimeTracker.TimeJumpInfo> TimeJumpedBack
        {
            // Forwarded straight to the tracker, so subscribers are attached to the tracker itself
            // rather than to this object.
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

        /// <summary>
        /// The message set comes from the tracker, so it follows whatever parameter sets were
        /// registered in the constructor.
        /// </summary>
        public TalriTiaNmea.Constants.NmeaMsgIdSet RequiredMessages { get { return movementTracker.RequiredMessages; } }

        /// <summary>
        /// When epoch ticked pulse all need notifications delegate and calls it
        /// </summary>
        /// <param name="msg"></param>
        public void Feed(NmeaMsg msg)  // must be threadsafe
        {
            movementTracker.Feed(msg);
        }

        public void Reset()
        {
            movementTracker.Reset();
        }

        /// <param name="refDateTimeUtc">If not null - compare received time to this value and try to correct it. If null - time correction disabled</param>
        public void SetReferenceTime(DateTime? refDateTimeUtc)
        {
            // Null switches off time correction; any value is taken as UTC.
            movementTracker.ReferenceTimeUtc = refDateTimeUtc;
        }

        #endregion

        /// <summary>
        /// A single call carries one parameter set, so at most one of the two events fires per
        /// call.
        /// </summary>
        void OnMovementParamsReceived(NmeaMovementTracker.MovementTrackerEventArgs args)
        {
            // The set must match exactly and every parameter in it must be valid; a partly valid
            // epoch produces no notification.
            if (args.TrackedParamsSet == fullPositionParamsSet && args.AllValid)
            {
                var pos = new GisGeoPointConst(args.MovementParams.SurfacePos.Latitude, args.MovementParams.SurfacePos.Longitude, args.MovementParams.Altitude.Value);
                // Time is read from the tracker at notification time rather than taken from the
                // arguments.
                var point = new GisNmeaPoint(movementTracker.Time, pos, 0);
                PositionNotification?.Invoke(point);
            }
            else if (args.TrackedParamsSet == fixParamsSet && args.AllValid)
            {
                // The Value reads are guarded by AllValid, which ensures both nullable fields are
                // set.
                FixNotification?.Invoke(args.MovementParams.FixQuality.Value, args.MovementParams.RmcValidity.Value, movementTracker.NmeaTime);
            }
        }
    }
}
