/*
 * Inserts pasted items into an existing model without replacing it. The read start position is
 * applied only to an empty model, and items go in at the lowest selected index, or are appended
 * when nothing is selected. The read duration is not used.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.BaseTypes;

    public class RsgFormatReaderModelPaste : RsgFormatReaderModelOutput
    {
        #region Construction

        public RsgFormatReaderModelPaste(RsgModel model) : base(model) { }

        #endregion

        #region IRsgFormatReaderOutput

        public override void End()
        {
            if (this.model.Count == 0 && this.initialPos.HasValue)
            {
                this.model.StartPosition = this.initialPos.Value;
            }

            int insertIndex = this.model.Count;
            var selected = this.model.GetSelected();
            if (selected.Count > 0)
            {
                insertIndex = selected.Min;
            }

            this.model.InsertMany(this.itemsList, insertIndex);
        }

        #endregion
    }
}
