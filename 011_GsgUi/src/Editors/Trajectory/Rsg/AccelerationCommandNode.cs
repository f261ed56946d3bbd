/*
 * Parametrized command node bound to the factory's Acceleration command entry.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
  internal class AccelerationCommandNode : ParametrizedCommandNode
  {
    public AccelerationCommandNode()
      : base(RsgCommandsFactory.Acceleration)
    {
    }
  }
}
