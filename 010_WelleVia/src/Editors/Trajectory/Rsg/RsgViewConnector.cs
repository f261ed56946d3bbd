/*
 * Connects an RsgModel's update-completed, start-position and selection events to the matching
 * backend handlers, and removes those connections again. ConnectModel subscribes and then asks the
 * backend to fill itself. DisconnectModel unsubscribes and then asks it to clear, so each connect
 * needs a disconnect on the same model to detach the handlers.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    public class RsgViewConnector
    {
        public RsgViewConnector(IRsgModelView backend)
        {
            this.backend = backend;
        }

        private readonly IRsgModelView backend;

        public void ConnectModel(RsgModel model)
        {
            model.UpdateCompleted += backend.OnRsgModelUpdateCompleted;
            model.StartPositionChanged += backend.OnRsgModelStartPositionChanged;
            model.SelectionChanged += backend.OnRsgModelSelectionChanged;
            backend.OnRsgModelFill();
        }

        public void DisconnectModel(RsgModel model)
        {
            model.UpdateCompleted -= backend.OnRsgModelUpdateCompleted;
            model.StartPositionChanged -= backend.OnRsgModelStartPositionChanged;
            model.SelectionChanged -= backend.OnRsgModelSelectionChanged;
            backend.OnRsgModelClear();
        }
    }
}
