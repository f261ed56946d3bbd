using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TortaNia.BaseTypes;
using TortaNia.Services.Converters;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    /// <summary>
    /// Turns true/estimated point pairs into 2D and 3D position errors. The records are kept in a
    /// binding list, so a chart bound to DataView follows every Add and Clear.
    /// </summary>
    public class PositionDiffModel : IPositionDiffModel
    {
        public class AddedEventArgs : EventArgs
        {
            public readonly PositionErrorRecord PositionDiff;

            public AddedEventArgs(PositionErrorRecord positionDiff)
            {
                PositionDiff = positionDiff;
            }
        }

        private readonly BindingList<PositionErrorRecord> records = new BindingList<PositionErrorRecord>();
        private DateTime? firstPairTime;

        /// <summary>
        /// Raised for each new record.
        /// </summary>
        public event EventHandler<AddedEventArgs> Added;

        /// <summary>
        /// Raised once per Add or Clear call.
        /// </summary>
        public event EventHandler Updated;

        /// <summary>
        /// When true, record times count from the first pair, put on
        /// PositionErrorRecord.BaseDateTimeForRelativeTime; when false they are the pairs' own
        /// times.
        /// </summary>
        public bool RelativeTime { get; set; } = true;

        public IList DataView => records;

        public void Add(WaypointTimedPair pair)
        {
            Add(new List<WaypointTimedPair> { pair });
        }

        public void Add(IList<WaypointTimedPair> pairs)
        {
            foreach (var pair in pairs)
            {
                if (!firstPairTime.HasValue)
                    firstPairTime = pair.Time;
                // Error of the estimate in the local plane of the true point.
                var enu = new EnuPlane(pair.TruePoint).LlaToEnu(pair.EstimatedPoint);
                var error2D = Math.Sqrt(enu.X * enu.X + enu.Y * enu.Y);
                var error3D = enu.GetLength();
                var time = RelativeTime
                    ? PositionErrorRecord.BaseDateTimeForRelativeTime + (pair.Time - firstPairTime.Value)
                    : pair.Time;
                var record = new PositionErrorRecord(time, error2D, error3D);
                records.Add(record);
                Added?.Invoke(this, new AddedEventArgs(record));
            }
            Updated?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            records.Clear();
            firstPairTime = null;
            Updated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Time of the record since the first pair; null when it can't be told.
        /// </summary>
        public TimeSpan? GetRelativeTime(ISimplePositionErrorMetric positionDiff)
        {
            if (RelativeTime)
                return positionDiff.Time - PositionErrorRecord.BaseDateTimeForRelativeTime;
            if (!firstPairTime.HasValue)
                return null;
            return positionDiff.Time - firstPairTime.Value;
        }
    }
}
