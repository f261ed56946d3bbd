/*
 * A parametrized command node bound to the factory's PryAttitude command, with nothing added.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
	internal class PryAttitudeCommandNode : ParametrizedCommandNode
	{
		public PryAttitudeCommandNode() : base(RsgCommandsFactory.PryAttitude)
		{
			
		}
	}
}
