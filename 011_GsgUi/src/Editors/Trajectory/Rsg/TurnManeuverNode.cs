/*
 * Builds the command sequence for a turn maneuver from the values entered in a
 * TurnManeuverControl. DoCreateControl must run before DoCreateCommands, because it creates the
 * control that DoCreateCommands reads. The speed profile comes from the entered initial and final
 * speeds, with the engine state at the start time filling in missing values. The turn is given
 * either as a heading rate or as a turning radius, and CreateMainCommand rounds it into the
 * matching command. The sequence ends with a zero-valued command of the same kind once the
 * duration has passed.
 */
using System;
using System.Collections.Generic;

using TortaNia.Services.Converters;

using GeoSimDotNet;

using WelleVia.Editors.Trajectory.Rsg;

using GsgUi.Translation;

namespace GsgUi.Editors.Trajectory.Rsg
{
    internal class TurnManeuverNode : RsgControlNode
    {
        #region Private Fields
        private TurnManeuverControl _control;
        #endregion

        #region Public Access
        public TurnManeuverNode() : base(GsgUiTranslation.RsgEditorTurnManeuverTitle())
        {
        }
        #endregion

        #region Private
        protected override IRsgCommand[] DoCreateCommands(TimeSpan time, IRsgEngineStateProvider stateProvider)
        {
            var res = new List<IRsgCommand>();

            RsgState initialState = stateProvider.GetEngineState(time);

            double duration = _control.Duration.TotalSeconds;

            double dv = 0;   // Speed change per second
            double v0 = 0;   // Initial speed

            // The four branches cover every combination of entered and empty speeds. For example,
            // an initial speed of 10, a final speed of 20 and 5 s give dv = 2 per second.
            if (_control.InitialSpeed != null && _control.FinalSpeed != null)
            {
                v0 = (double)_control.InitialSpeed;
                dv = ((double)_control.FinalSpeed - (double)_control.InitialSpeed) / duration;
            }
            else if (_control.InitialSpeed != null && _control.FinalSpeed == null)
            {
                dv = 0;
                v0 = (double)_control.InitialSpeed;
            }
            else if (_control.InitialSpeed == null && _control.FinalSpeed != null)
            {
                // With only a final speed, the ramp starts from the current ground speed, or 0
                // when no state is available.
                v0 = initialState?.SpeedOverGround ?? 0;
                dv = ((double)_control.FinalSpeed - v0) / duration;

            }
            else
            {
                // With neither speed entered, the current speed and acceleration from the engine
                // state are kept.
                dv = initialState?.AccelerationOverGround ?? 0;
                v0 = initialState?.SpeedOverGround ?? 0;
            }

            bool isFinalSpeedDefined = _control.FinalSpeed != null;
            bool isInitialSpeedDefined = _control.InitialSpeed != null;
            // A left turn negates the heading change or the radius.
            double direction = _control.LeftTurn ? -1 : 1;
 

            ValidateUserInput(_control.Duration <= TimeSpan.Zero, GsgUiTranslation.RsgEditorTurnManeuverErrorDurationCantBeZero());
            ValidateUserInput(_control.HeadingChangeMode && _control.HeadingChangeValue == 0, GsgUiTranslation.RsgEditorTurnManeuverErrorHeadingChangeCantBeZero());
            ValidateUserInput(!_control.HeadingChangeMode && _control.RadiusValue == 0, GsgUiTranslation.RsgEditorTurnManeuverErrorRadiusCantBeZero());

            // A speed command is added only for an entered initial speed, and an acceleration
            // command only for an entered final speed.
            if (isInitialSpeedDefined)
                res.Add(new SpeedCommand(time, v0));

            if (isFinalSpeedDefined)
                res.Add(new AccelerationCommand(time, dv));

            double value = 0;
            CommandMode mode;          // Heading Rate/Turning Radius

            if (_control.HeadingChangeMode)
            {
                double angle = _control.HeadingChangeValue * direction;
                if (_control.ForceConstRadius)
                {
                    // The distance covered is v0·t + dv·t²/2, divided by the turn angle in
                    // radians. For example, v0 = 10, dv = 0, t = 60 and 90° give 600 / 1.5708 ≈
                    // 382.
                    double specR = (2*v0*duration + dv*duration*duration) / (2 * GisUnits.DegToRad(angle));
                    mode = CommandMode.TurningRadius;
                    value = specR;
                }
                else
                {
                    mode = CommandMode.HeadingRate;
                    // For example, 90° over 60 s gives a rate of 1.5 per second.
                    value = angle / duration;
                }
            }
            else
            {
                mode = CommandMode.TurningRadius;
                value = _control.RadiusValue * direction; 
            }

            var main = CreateMainCommand(mode, value, time);
            res.Add(main); 
            res.Add(new KeepGoingCommand(time, _control.Duration));
            // Setting the same parameter to zero after the duration ends the turn.
            var stop = CreateMainCommand(mode, 0, time + _control.Duration);
            // A null result drops the whole sequence, not only the stop command.
            if (stop == null)
                return null;
            res.Add(stop);

            return res.ToArray();
        }

        private IRsgCommand CreateMainCommand(CommandMode mode, double commandArg, TimeSpan time)
        {
            switch (mode)
            {
                case CommandMode.HeadingRate:
                    // Values are rounded to the parameter's precision, with midpoints rounded away
                    // from zero.
                    return new RateHeadingCommand(time, Math.Round(commandArg, RsgParametersDesc.RateHeading.Precision, MidpointRounding.AwayFromZero));
                case CommandMode.TurningRadius:
                    return new TurningRadiusCommand(time, Math.Round(commandArg, RsgParametersDesc.Radius.Precision, MidpointRounding.AwayFromZero));
                default:
                    return null;
            }
        }

        protected override IRsgCommand DoCreateCommand(TimeSpan time)
        {
            // This node returns no single command; its commands come from DoCreateCommands.
            return null;
        }

        protected override System.Windows.Forms.Control DoCreateControl(IRsgCommand command)
        {
            // Each call replaces the control that DoCreateCommands reads.
            _control = new TurnManeuverControl();
            return _control;
        }
        #endregion Private

        private enum CommandMode
        {
            HeadingRate,
            TurningRadius
        }
    }
}
