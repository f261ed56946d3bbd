/*
 * A command-tree node that takes its parameters from the Velocity entry of RsgCommandsFactory.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
    internal class VelocityCommandNode : ParametrizedCommandNode
    {
        #region Public Access
        public VelocityCommandNode() : base(RsgCommandsFactory.Velocity)
        {
        }
        #endregion
    }
}
