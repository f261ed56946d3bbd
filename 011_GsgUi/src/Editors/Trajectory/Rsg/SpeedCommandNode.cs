/*
 * Command node that passes RsgCommandsFactory.Speed to its base and creates a SpeedCommand at the
 * given time from the first numeric control's value.
 */
using WelleVia.Editors.Trajectory.Rsg;
using GsgUi.Utils;

using System;
using System.Windows.Forms;

namespace GsgUi.Editors.Trajectory.Rsg {
	class SpeedCommandNode : ParametrizedCommandNode {

		public SpeedCommandNode() : base(RsgCommandsFactory.Speed) {
			
		}
		
		protected override IRsgCommand DoCreateCommand(TimeSpan time) {
			var value = (double)(numerics[0] as NumericUpDown).Value;
			return new SpeedCommand(time, value);
		}

	}
}
