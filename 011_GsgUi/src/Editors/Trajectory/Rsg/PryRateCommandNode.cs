/*
 * A parametrized command node bound to the factory's PryRate command, with nothing added.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
	internal class PryRateCommandNode : ParametrizedCommandNode
	{
		public PryRateCommandNode() : base(RsgCommandsFactory.PryRate)
		{
			
		}
	}
}
