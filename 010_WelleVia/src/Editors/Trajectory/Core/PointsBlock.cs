using System;

namespace WelleVia.Editors.Trajectory.Core
{
    /// <summary>
    /// A run of neighbouring points (or items) that is moved in time as a whole. Reminder is the
    /// time gap to keep between the block's last point and the first point of the next block;
    /// null when no gap was remembered.
    /// </summary>
    public class PointsBlock
    {
        public int StartIndex { get; private set; }
        public int Count { get; private set; }
        public TimeSpan? Reminder { get; private set; }

        public int LastIndex
        {
            get { return StartIndex + Count - 1; }
        }

        public PointsBlock(int startIndex, int count, TimeSpan? reminder)
        {
            StartIndex = startIndex;
            Count = count;
            Reminder = reminder;
        }
    }
}
