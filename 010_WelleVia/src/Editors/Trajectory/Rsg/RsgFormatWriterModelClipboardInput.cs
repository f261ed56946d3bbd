/*
 * Feeds only the model's selected items to RsgFormatWriter, in the order GetSelected returns them.
 * Begin snapshots the selected indices and resets the cursor, so it must run before the other
 * calls. PopItem walks that snapshot, GetDuration totals the selected items' lengths, and
 * GetInitialPosition asks the state provider for the engine state at the first selected item's
 * start time. In cut mode, End deletes the selected items once writing is done.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TalriTiaAppUtilities.Units;
    using TortaNia.BaseTypes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GeoSimDotNet;

    public class RsgFormatWriterModelClipboardInput : RsgFormatWriterModelInput
    {
        #region Fields
        IList<int> selected;
        int currentIndex;
        readonly bool cutMode;
        readonly IRsgEngineStateProvider stateProvider; 
        #endregion

        #region Construction

        public RsgFormatWriterModelClipboardInput(RsgModel inputModel,
            bool cutMode, IRsgEngineStateProvider stateProvider)
            : base(inputModel)
        {
            this.stateProvider = stateProvider;
            this.cutMode = cutMode;
        }

        #endregion

        #region IRsgFormatWriterInput

        public override void Begin()
        {
            this.currentIndex = 0;
            this.selected = this.inputModel.GetSelected().ToList();
        }

        public override void End()
        {
            if (this.cutMode) // delete items after cutting them to shared clipboard
            {
                // Deletion waits until End so the snapshot indices stay valid while items are
                // popped; the set also drops any duplicate index.
                this.inputModel.Delete(new SortedSet<int>(this.selected));
            }
        }

        public override GisGeoPointConst GetInitialPosition()
        {
            // A default point is returned when nothing is selected, no state provider was given,
            // or the provider returns no state for that time.
            var retVal = new GisGeoPointConst();
            if (this.selected.Count > 0 && this.stateProvider != null)
            {
                RsgModelItem firstItem = this.inputModel.GetItem(this.selected[0]);
                var rsgState = this.stateProvider.GetEngineState(firstItem.StartTime);
                if(rsgState != null)
                {
                    Triple first = rsgState.PositionLla;
                    // Components 0, 1 and 2 of the engine's LLA triple are passed to the point in
                    // that order.
                    retVal = new GisGeoPointConst(first[0], first[1], first[2]);
                }
            }
            return retVal;
        }

        public override TimeSpan GetDuration()
        {
            // calc duration 
            TimeSpan duration = TimeSpan.Zero;
            foreach (int selIndex in this.selected)
            {
                var item = this.inputModel.GetItem(selIndex);
                // For RsgModelItemEx items, only padding items report a non-zero TimeLength, so
                // commands add nothing to the total.
                duration = TalriTiaAppUtilities.Units.TimeUtils.AdvanceTimeSpan(duration, item.TimeLength);
            }
            return duration;
        }

        public override RsgModelItem PopItem()
        {
            if (this.currentIndex >= this.selected.Count)
            {
                return null;
            }
            var retVal = this.inputModel.GetItem(this.selected[this.currentIndex]);
            this.currentIndex++;
            return retVal;
        }

        #endregion
    }
}
