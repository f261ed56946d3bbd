/*
 * A command-tree node that takes its parameters from the VSpeed entry of RsgCommandsFactory.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
    internal class VSpeedCommandNode : ParametrizedCommandNode
    {
        #region Public Access
        public VSpeedCommandNode() : base(RsgCommandsFactory.VSpeed)
        {
        }
        #endregion
    }
}
