/*
 * Edits a position command through a geo-point control: DoCreateControl builds the control,
 * prefilling latitude, longitude and altitude from any given command, and DoCreateCommand reads
 * the point back into a new command at the given time.
 */
using System;
using System.Windows.Forms;
using TortaNia.BaseTypes;
using TortaNiaControls.Controls;
using WelleVia.Editors.Trajectory.Rsg;

namespace GsgUi.Editors.Trajectory.Rsg
{
	internal class PositionCommandNode : RsgCommandControlNode
	{
		/// <summary>
		/// Only DoCreateControl sets this field, so DoCreateCommand must run after it.
		/// </summary>
		private GeoPointCtrl geoPointCtrl;

		public PositionCommandNode() : base(RsgCommandsFactory.Position)
		{

		}

		protected override Control DoCreateControl(IRsgCommand command)
		{
			geoPointCtrl = new GeoPointCtrl();

			if (command != null)
			{
				// The cast throws if the command passed in is not a PositionCommand.
				PositionCommand positionCommand = (PositionCommand) command;
				geoPointCtrl.SetGeoPoint(new GisGeoPoint
				{
					Latitude = positionCommand.Latitude,
					Longitude = positionCommand.Longitude,
					Altitude = positionCommand.Altitude
				});
			}

			geoPointCtrl.DegMinSecVisible = false;
			geoPointCtrl.AltitudeVisible = true;
			geoPointCtrl.Anchor = AnchorStyles.None;
			geoPointCtrl.AutoSize = true;

			return geoPointCtrl;
		}

		protected override IRsgCommand DoCreateCommand(TimeSpan time)
		{
			return new PositionCommand(time, geoPointCtrl.GetGeoPoint());
		}
	}
}
