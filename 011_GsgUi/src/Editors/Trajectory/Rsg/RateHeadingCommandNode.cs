/*
 * A parametrized command node bound to the factory's RateHeading command, with nothing added.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
	internal class RateHeadingCommandNode : ParametrizedCommandNode
	{
		public RateHeadingCommandNode() : base(RsgCommandsFactory.RateHeading)
		{
			
		}
	}
}
