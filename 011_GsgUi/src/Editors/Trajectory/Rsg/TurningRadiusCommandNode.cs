/*
 * Command node for turning radius, configured only by passing RsgCommandsFactory.TurningRadius to
 * its base.
 */
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg {
	class TurningRadiusCommandNode : ParametrizedCommandNode {

		public TurningRadiusCommandNode() : base(RsgCommandsFactory.TurningRadius) {
			
		}
	}
}
