/*
 * Applies a finished read to the model by replacing its items and duration with what was
 * collected, and sets the start position only when a STARTPOS comment was parsed.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.BaseTypes;

    public class RsgFormatReaderModelLoadingOutput : RsgFormatReaderModelOutput
    {
        #region Construction

        public RsgFormatReaderModelLoadingOutput(RsgModel model) : base(model) { }

        #endregion

        #region IRsgFormatReaderOutput

        public override void End()
        {
            if (this.initialPos.HasValue)
            {
                this.model.StartPosition = this.initialPos.Value;
            }

            this.model.SetItems(this.itemsList, this.duration);
        }

        #endregion
    }
}
