/*
 * Feeds the whole model to RsgFormatWriter: every item in index order, with the model's own
 * StartPosition and TimeLength as start position and duration. Begin resets the cursor so the same
 * instance can write again. End has nothing to undo because the model is left unchanged.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.BaseTypes;
    using System;

    public class RsgFormatWriterModelSavingInput : RsgFormatWriterModelInput
    {
        #region Fields

        int currentIndex;

        #endregion

        #region Construction

        public RsgFormatWriterModelSavingInput(RsgModel inputModel) : base(inputModel) { }

        #endregion

        #region IRsgFormatWriterInput        

        public override void Begin()
        {
            this.currentIndex = 0;
        }

        public override void End()
        {

        }

        public override GisGeoPointConst GetInitialPosition()
        {
            return this.inputModel.StartPosition;
        }

        public override TimeSpan GetDuration()
        {
            return this.inputModel.TimeLength;
        }

        public override RsgModelItem PopItem()
        {
            // Returning null once the cursor reaches Count ends the writer's loop.
            if (this.currentIndex >= this.inputModel.Count)
            {
                return null;
            }
            RsgModelItem item = this.inputModel.GetItem(this.currentIndex);
            this.currentIndex++;
            return item;
        }

        #endregion
    }
}
