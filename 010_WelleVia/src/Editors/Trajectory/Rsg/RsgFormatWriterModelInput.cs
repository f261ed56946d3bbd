/*
 * Base for writer inputs that read from an RsgModel, rejecting a null model at construction.
 * Subclasses choose which items PopItem yields and what start position and duration are reported.
 * RsgFormatWriter calls Begin, then the getters, then PopItem until it returns null, then End.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.BaseTypes;
    using System;

    public abstract class RsgFormatWriterModelInput : IRsgFormatWriterInput
    {
        #region Fileds

        protected RsgModel inputModel;

        #endregion

        #region Construction

        public RsgFormatWriterModelInput(RsgModel inputModel)
        {
            if (inputModel == null)
            {
                throw new ArgumentNullException("Input scenario model must not be null");
            }
            this.inputModel = inputModel;
        }

        #endregion

        #region IRsgFormatWriterInput implementation

        public abstract void Begin();
        public abstract void End();
        public abstract GisGeoPointConst GetInitialPosition();
        public abstract TimeSpan GetDuration();
        public abstract RsgModelItem PopItem();

        #endregion
    }
}
