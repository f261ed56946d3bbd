/*
 * Collects what RsgFormatReader reports into protected fields: the item list, the duration and an
 * optional start position. End is left abstract so subclasses decide how to apply them to the
 * model. Begin clears only the item list, so duration and start position keep values from an
 * earlier read on the same instance.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.BaseTypes;
    using System;
    using System.Collections.Generic;

    public abstract class RsgFormatReaderModelOutput : IRsgFormatReaderOutput
    {
        #region Fields

        protected readonly RsgModel model;
        protected List<RsgModelItem> itemsList = new List<RsgModelItem>();
        protected TimeSpan duration = TimeSpan.Zero;
        protected GisGeoPointConst? initialPos = null;

        #endregion

        #region Construction        

        public RsgFormatReaderModelOutput(RsgModel rsgModel)
        {
            if (rsgModel == null)
            {
                // A model is required because subclasses apply the collected results to it in End.
                throw new ArgumentNullException("Output scenario model must not be null");
            }
            this.model = rsgModel;
        }

        #endregion

        #region IRsgFormatReaderOutput implementation

        public void Begin()
        {
            this.itemsList.Clear();
        }

        public abstract void End();

        public void SetInitialPosition(GisGeoPointConst initialPos)
        {
            this.initialPos = initialPos;
        }

        public void SetDuration(TimeSpan duration)
        {
            this.duration = duration;
        }

        public void PushItem(RsgModelItem item)
        {
            this.itemsList.Add(item);
        }

        #endregion
    }
}
