using TalriTiaAppUtilities.Units;
using System;
using System.Collections.Generic;

namespace WelleVia.Editors.Trajectory.Rsg
{
    /// <summary>
    /// Steps through the model producing reference points: one for each group of items with equal
    /// start time, plus timed steps inside keep-going spans.
    /// </summary>
    public class RsgModelWalker
    {
        #region Nested types

        public class ReferencePoint
        {
            /// <summary>
            /// Items is null for intermediate steps; Render marks points the view should draw.
            /// </summary>
            public ReferencePoint(int index, IList<RsgModelItem> items, TimeSpan time, bool render) 
            {
                this.Index = index;
                this.RsgItems = items;
                this.Time = time;
                this.Render = render;
            }
            public int Index { get; private set; }
            public IList<RsgModelItem> RsgItems { get; private set; }
            public TimeSpan Time { get; private set; }
            public bool Render { get; private set; }
        }

        enum RenderMode
        {
            ForceRender,
            Auto,
        }

        #endregion

        #region Construction

        public RsgModelWalker(RsgModel model)
        {
            this.model = model;
        }

        #endregion

        #region Properties

        public TimeSpan RenderingTimeStep
        {
            get { return this.visualizationTimeStep; }
            set { this.visualizationTimeStep = value; }
        }

        /// <summary>
        /// Processign will not go beyond this time
        /// </summary>
        public TimeSpan TargetTime
        {
            get { return this.targetTime; }
            set { this.targetTime = value; }
        }

        /// <summary>
        /// Processing will not go beyond this item index
        /// </summary>
        public int TargetIndex
        {
            get { return this.targetIndex; }
            set { this.targetIndex = value; }
        }

        #endregion

        #region Iteration

        public IEnumerable<ReferencePoint> Walk(int startIndex)
        {
            int currentItemIndex = startIndex;
            RsgModelItem currentItem = this.model.GetItem(currentItemIndex);
            if (currentItem == null)
            {
                yield break;
            }
            // MinValue makes the first Auto point always render.
            TimeSpan lastRenderedTime = TimeSpan.MinValue; // memorize the time of last rendered item. The previos one has the last command to produce the output array
            while (currentItem != null)
            {
                // collect all commands with the same start time into one reference point 
                List<RsgModelItem> itemsToRender = new List<RsgModelItem>();
                TimeSpan nTime = currentItem.StartTime;
                itemsToRender.Add(currentItem);
                // The reference point reports the first item of the group, while currentItemIndex
                // moves on to the last one.
                int iIndex = currentItemIndex;
                while (true)
                {
                    int nextItemIndex;
                    // Merges following items only while their start time equals this group's time
                    // and the target index is not reached.
                    RsgModelItem nitem = GetNextItem(currentItemIndex, out nextItemIndex, nTime);
                    if (nitem == null)
                    {
                        break; // no more commands with the same timestamps
                    }
                    itemsToRender.Add(nitem);
                    currentItemIndex = nextItemIndex;
                    currentItem = nitem;
                }
                yield return CreateRefPoint(iIndex, itemsToRender, nTime, ref lastRenderedTime, RenderMode.ForceRender); // first action need to be rendered always

                // create more steps for long commands
                if (currentItem.TimeLength != TimeSpan.Zero)
                {
                    // evaluate time range limits
                    var commandStartTime = currentItem.StartTime;
                    // Steps are clipped to the earlier of the scenario end and TargetTime.
                    var scenarioEndTime = this.model.Last.EndTime;
                    if (scenarioEndTime > this.targetTime)
                    {
                        scenarioEndTime = this.targetTime;
                    }
                    var commandEndTime = currentItem.StartTime + currentItem.TimeLength;
                    if (commandEndTime > scenarioEndTime)
                    {
                        commandEndTime = scenarioEndTime;
                    }
                    var initiaTimetStep = this.visualizationTimeStep;

                    var stepTime = commandStartTime;
                    // Steps strictly inside the span; for example a 0–3.5 s span with a 1 s step
                    // yields 1, 2 and 3 s.
                    while ((stepTime = TimeUtils.AdvanceTimeSpan(stepTime, initiaTimetStep)) < commandEndTime)
                    {
                        yield return CreateRefPoint(currentItemIndex, null, stepTime, ref lastRenderedTime, RenderMode.Auto);
                    }
                    // The end of the final item gets its own forced point, which the inner steps
                    // exclude.
                    if (currentItemIndex == this.model.Count - 1)
                    {
                        // final padding is not to be skipped with other steps - additionally require rendering
                        yield return CreateRefPoint(currentItemIndex, null, commandEndTime, ref lastRenderedTime, RenderMode.ForceRender);
                    }
                }

                // get next item
                currentItem = GetNextItem(currentItemIndex, out currentItemIndex);
            }
        }

        #endregion

        #region Support

        /// <summary>
        /// Ignore output if outside limits
        /// </summary>
        /// <param name="currentItemIndex"></param>
        /// <returns></returns>
        RsgModelItem GetNextItem(int currentItemIndex, out int nextItemIndex, TimeSpan? timeConstraint = null)
        {
            nextItemIndex = currentItemIndex + 1;
            var item = this.model.GetItem(nextItemIndex);
            // null if end of list
            if (item == null)
            {
                return null;
            }
            // null if time doesn't match time stamp in the list
            if (timeConstraint != null)
            {
                TimeSpan compareTime = (TimeSpan)timeConstraint;
                if (item.StartTime != compareTime)
                {
                    return null;
                }
            }
            // null on reached target index
            if (nextItemIndex >= this.targetIndex)
            {
                return null;
            }
            // otherwise accept the item
            return item;
        }

        private ReferencePoint CreateRefPoint(int index, IList<RsgModelItem> items,
            TimeSpan time, ref TimeSpan lastRenderTime, RenderMode renderMode)
        {
            // Auto points render only once at least one step has passed since the last rendered
            // point.
            bool resolvedRenderingFlag = renderMode == RenderMode.ForceRender ||
                (time - lastRenderTime >= this.visualizationTimeStep);
            if (resolvedRenderingFlag)
            {
                lastRenderTime = time;
            }
            var retVal = new ReferencePoint(index, items, time, resolvedRenderingFlag);
            return retVal;
        }

        #endregion

        #region Fields

        private readonly RsgModel model;
        /// <summary>
        /// One second by default; it is used both as the step size and as the minimum spacing
        /// between rendered points.
        /// </summary>
        TimeSpan visualizationTimeStep = new TimeSpan(0, 0, 1); // iterator return keep going command timestamps; items between them are interpolated 
        TimeSpan targetTime = TimeSpan.MaxValue;
        int targetIndex = int.MaxValue;

        #endregion
    }
}
