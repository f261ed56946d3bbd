/*
 * A command-tree node that takes its parameters from the VAccel entry of RsgCommandsFactory.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
    internal class VAccelCommandNode : ParametrizedCommandNode
    {
        #region Public Access
        public VAccelCommandNode() : base(RsgCommandsFactory.VAccel)
        {
        }
        #endregion
    }
}
