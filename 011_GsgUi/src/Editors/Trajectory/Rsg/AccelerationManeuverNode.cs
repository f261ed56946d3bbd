/*
 * Builds the simulator command sequence for an acceleration maneuver, either over ground or
 * vertical. DoCreateControl creates the editor control, and DoCreateCommands later reads its mode
 * and values together with the engine state at the given time. It derives initial speed,
 * acceleration and duration in one of four calculation modes. It then emits an optional speed (and
 * heading) set, the acceleration plus a keep-going wait, and a closing zero-acceleration command.
 * The private static helpers solve s = v·t + a·t²/2 and v² = v0² + 2·a·s for whichever quantity is
 * missing.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.Units;
using TalriTiaAppControls.Utils;
using TortaNia.Services.Converters;
using System.Windows.Forms;
using WelleVia.Editors.Trajectory.Rsg;
using GsgUi.Translation;

namespace GsgUi.Editors.Trajectory.Rsg
{
    class AccelerationManeuverNode : RsgControlNode
    {
        /// <summary>
        /// Assigned by DoCreateControl and read throughout DoCreateCommands, so the control must be
        /// created before commands are requested.
        /// </summary>
        private AccelerationManeuverControl control;
        /// <summary>
        /// Selects vertical speed and acceleration commands and precisions instead of over-ground
        /// speed, heading and acceleration.
        /// </summary>
        private readonly bool vertical;

        public AccelerationManeuverNode(bool vertical)
            : base(vertical ? GsgUiTranslation.RsgEditorVerticalAccelerationManeuverTitle() : GsgUiTranslation.RsgEditorAccelerationManeuverTitle())
        {
            this.vertical = vertical;
        }

        protected override Control DoCreateControl(IRsgCommand command)
        {
            control = new AccelerationManeuverControl(vertical);
            return control;
        }

        protected override IRsgCommand DoCreateCommand(TimeSpan time)
        {
            // this should be never called, since DoCreateCommands is overriden
            return null;
        }
        
        protected override IRsgCommand[] DoCreateCommands(TimeSpan time, IRsgEngineStateProvider stateProvider)
        {
            // Each validation call receives the invalid case together with its message; here
            // Duration mode requires a positive duration and PathDistance mode a positive
            // distance.
            ValidateUserInput(
                control.Mode == AccelerationManeuverControl.CalcMode.Duration && control.Duration <= TimeSpan.Zero,
                GsgUiTranslation.RsgEditorTurnManeuverErrorDurationCantBeZero());
            ValidateUserInput(
                control.Mode == AccelerationManeuverControl.CalcMode.PathDistance && control.Distance <= 0.0,
                GsgUiTranslation.RsgEditorTurnManeuverErrorDistanceCantBeZero());

            var commands = new List<IRsgCommand>();
            // The state may be null; every later use falls back to 0 through the null-conditional
            // operator.
            var state = stateProvider.GetEngineState(time);

            
            // Becomes true whenever the start speed differs from what the engine already has: it
            // was entered by the user or recomputed by a mode. Only then is an explicit speed
            // command emitted.
            bool applySpeedChange = false;
            double initialSpeed = 0;

            //simulator speed value is always positive, however in GEn we already can specify negative speed
            //so in case we have negative speed in GEn, we add it to commands list and negate speed value
                        
            if (control.InitialSpeed.HasValue)
            {
                applySpeedChange = true;
                initialSpeed = control.InitialSpeed.Value;
            }
            else
            {
                // Without a user value the maneuver starts from the engine's current speed at this
                // time, or 0 when no state exists.
                initialSpeed = vertical ? (state?.VerticalSpeed ?? 0.0) : (state?.SpeedOverGround ?? 0.0);
            }

            var duration = TimeSpan.Zero;            
            double acceleration = 0;

            switch (control.Mode)
            {
                case AccelerationManeuverControl.CalcMode.Duration:
                    // Example: initial 10, final 20, duration 5 s gives acceleration (20 − 10) / 5
                    // = 2.
                    acceleration = CalcAccValue(initialSpeed, control.FinalSpeed, control.Duration);
                    duration = control.Duration;
                    break;

                case AccelerationManeuverControl.CalcMode.PathDistance:
                    acceleration = CalcAccValue(initialSpeed, control.FinalSpeed, control.Distance, out duration);
                    break;

                case AccelerationManeuverControl.CalcMode.Displacement:
                    ValidateUserInput(
                        control.Displacement == 0,
                        GsgUiTranslation.RsgEditorManeuverDisplacementMustNotBeZero());

                    double discriminant;
                    // May raise the initial speed to the minimum that can cover the displacement;
                    // if the user declines that change, no commands are produced.
                    if (!CheckForInitialSpeedAutoChange(control.Displacement, control.Acceleration,
                                ref initialSpeed, ref applySpeedChange, out discriminant))
                    {
                        return null;
                    }
                    
                    // A negative discriminant means no real time reaches the displacement with
                    // this speed and acceleration.
                    ValidateUserInput(
                        discriminant < 0,
                        GsgUiTranslation.RsgEditorManeuverCantCalcManeuver());

                    duration = CalcDuration(initialSpeed, control.Acceleration, discriminant, control.SpeedChangesSign);
                    acceleration = control.Acceleration;
                    break;
                    
                case AccelerationManeuverControl.CalcMode.DisplacementDuration:
                    ValidateUserInput(
                        control.Displacement == 0,
                        GsgUiTranslation.RsgEditorManeuverDisplacementMustNotBeZero());

                    ValidateUserInput(
                        control.Duration <= TimeSpan.Zero,
                        GsgUiTranslation.RsgEditorTurnManeuverErrorDurationCantBeZero());

                    duration = control.Duration;
                    acceleration = control.Acceleration;

                    // Example: displacement 100, acceleration 2, duration 5 s gives (100 − 2·25/2)
                    // / 5 = 15; a speed command is added only when this differs from the current
                    // start speed.
                    var newInitialSpeed = CalcInitialSpeed(control.Displacement, control.Acceleration, duration.TotalSeconds);
                    if (newInitialSpeed != initialSpeed)
                    {
                        initialSpeed = newInitialSpeed;
                        applySpeedChange = true;
                    }
                    break;

                default:
                    // Any mode other than the four handled leaves a quantity undetermined.
                    throw new InputValidationError(GsgUiTranslation.RsgEditorManeuverNotEnoughConstraints()); 
            }

            duration = TimeUtils.RoundTimeSpan(duration, 100); //round TimeSpan to 0.1s precision
            // Acceleration and speed are rounded to the precision of their parameter descriptors,
            // with halves rounded away from zero, so the emitted commands carry exactly
            // representable values.
            acceleration = Math.Round(acceleration, (vertical ? RsgParametersDesc.VerticalAcceleration : RsgParametersDesc.AccelerationOverGround).Precision, MidpointRounding.AwayFromZero);
            initialSpeed = Math.Round(initialSpeed, (vertical ? RsgParametersDesc.VerticalSpeed : RsgParametersDesc.SpeedOverGroundSigned).Precision, MidpointRounding.AwayFromZero);
            if (applySpeedChange) {
                if (vertical) {
                    commands.Add(new VSpeedCommand(time, initialSpeed));
                }
                else {
                    if (initialSpeed < 0) {
                        //reverse heading by 180° and negate speed and acceleration
                        var x = GisUnits.RadToDeg(Angle.Normalize0To2Pi((state?.HeadingRadians ?? 0) + Math.PI));
                        // The new heading comes from the engine state, or 0 when there is none;
                        // for example a heading of π/2 becomes 3π/2, sent as 270°.
                        commands.Add(new HeadingCommand(time, x));
                        initialSpeed = -initialSpeed;
                        acceleration = -acceleration;
                    }
                    commands.Add(new SpeedCommand(time, initialSpeed));
                }
            }

            // After rounding, the duration may be zero, in which case no acceleration phase or
            // wait is emitted.
            if (duration > TimeSpan.Zero)
            {
                // accelerate for X seconds
                if (vertical)
                    commands.Add(new VAccelCommand(time, acceleration));
                else
                    commands.Add(new AccelerationCommand(time, acceleration));
                // Holds the acceleration for the whole computed duration before the next step.
                commands.Add(new KeepGoingCommand(time, duration));
            }

            // A zero-acceleration command is always emitted at the end time, so the speed stays
            // constant after the maneuver even when the duration was zero.
            if (vertical)
                commands.Add(new VAccelCommand(time.Add(duration), 0));
            else
                commands.Add(new AccelerationCommand(time.Add(duration), 0));

            return commands.ToArray();
        }

        /// <summary>
        /// Delegates to GetMinSpeedForDisplacement and ORs its adjustment flag into
        /// applyInitialVelo, which therefore is never cleared. It asks the user to confirm any
        /// adjusted speed, which is shown in the message, and returns false unless the answer is
        /// Yes.
        /// </summary>
        private bool CheckForInitialSpeedAutoChange(double displacement, double acceleration, 
            ref double initialSpeed, ref bool applyInitialVelo, out double discriminant)
        {
            bool initialSpeedAdjusted;
            initialSpeed = GetMinSpeedForDisplacement(displacement, acceleration, initialSpeed, out initialSpeedAdjusted, out discriminant);
            applyInitialVelo |= initialSpeedAdjusted;

            if (initialSpeedAdjusted)
            {
                var dr = MsgBox.AskYesNo(GsgUiTranslation.RsgEditorManeuverConfirmParameterChangeTitle(),
                        string.Format(GsgUiTranslation.RsgEditorManeuverConfirmSpeedChangeText(), initialSpeed));
                if (dr != DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When 2·a·s is negative the motion is braking, so the speed must be at least sqrt(−2·a·s)
        /// to reach the displacement before stopping. Example: a = −2, s = 25 gives a minimum of
        /// 10, so a start speed of 4 becomes +10 with discriminant 0. With a = 2, s = −25 the
        /// result is −10.
        /// </summary>
        private static double GetMinSpeedForDisplacement(double displacement, double acceleration,
            double initialSpeed, out bool initialSpeedAdjusted, out double discriminant)
        {
            var halfOfDerivative = acceleration * displacement * 2;
            if (halfOfDerivative >= 0)
            {
                //we're gaining the speed during move
                initialSpeedAdjusted = false;
                // Acceleration and displacement share a sign (or acceleration is zero), so any
                // start speed works and the discriminant v² + 2·a·s is non-negative.
                discriminant = initialSpeed * initialSpeed + acceleration * displacement * 2;
            }
            else
            {
                //we're loosing the speed during the move
                
                //minimal speed can be calculated if we're braking untill the moment we stay, then 
                //this is some complex equation, which can be actually reduced to cosystem where one of axix 
                //is stop moment, what actually leads to collapse
                //of two equations into one which can be calculated with quite trivial approach of delta 0 for some quadratic equation

                var speedSquared = -(halfOfDerivative);
                var minSpeed = Math.Sqrt(speedSquared);

                var changesSigh = -Math.Sign(acceleration);
                if (changesSigh == 0)
                {
                    changesSigh = 1;
                }

                if (Math.Abs(initialSpeed) < minSpeed)
                {
                    // The sign is opposite to the acceleration, so the motion starts toward the
                    // displacement and brakes against it.
                    initialSpeed = minSpeed * changesSigh;
                    initialSpeedAdjusted = true;
                    // v² equals −2·a·s exactly here, so the quadratic has a single root: the
                    // moment of stopping.
                    discriminant = 0;
                }
                else
                {
                    initialSpeedAdjusted = false;
                    discriminant = initialSpeed * initialSpeed + acceleration * displacement * 2;
                }   
            }

            return initialSpeed;
        }

        /// <summary>
        /// Duration must be non-zero; DisplacementDuration mode validates a positive duration
        /// before calling this.
        /// </summary>
        private static double CalcInitialSpeed(double displacement, double acceleration, double duration)
        {
            //s = v * t + acc * t^2 / 2;
            //v = (s - acc * t^2 / 2) / t
            var initialSpeed = (displacement - acceleration * Math.Pow(duration, 2) / 2) / duration;
            return initialSpeed;
        }

        private static double CalcAccValue(double initialSpeed, double finalSpeed, TimeSpan duration)
        {
            // Duration mode has already validated a positive duration, so this division is
            // defined.
            return (finalSpeed - initialSpeed) / duration.TotalSeconds;
        }

        /// <summary>
        /// Math.Sign(0) is 0, so a zero speed paired with a non-zero one takes the sign-change
        /// branch. Example: v1 = −5, v2 = 5, S = 25 gives a = (25 + 25) / 50 = 1 and t = 10 / 1 =
        /// 10 s, returned with sign +1.
        /// </summary>
        private static double CalcAccValue(double initialSpeed, double finalSpeed, double distance, out TimeSpan duration)
        {
            if (Math.Sign(initialSpeed) != Math.Sign(finalSpeed)) {
                //whether speed is changing from positive to negative, or from negative to positive
                var sign = finalSpeed > initialSpeed ? 1 : -1;

                // a = (v2^2 + v1^2) / (2 S)
                var acceleration = (finalSpeed * finalSpeed + initialSpeed * initialSpeed) / (2 * distance);

                // t = (|v2| + |v1|) / a
                double x = (Math.Abs(initialSpeed) + Math.Abs(finalSpeed)) / acceleration;

                // An infinite or NaN time, for example from zero acceleration, is reported as zero
                // duration.
                duration = double.IsInfinity(x) || double.IsNaN(x) ? TimeSpan.Zero : TimeUtils.TimeSpanFromSeconds(x);
                return acceleration * sign;
            }
            else
            {
                // a = (v2^2 - v1^2) / (2 S)
                var acceleration = (finalSpeed * finalSpeed - initialSpeed * initialSpeed) / (2 * distance * (initialSpeed < 0 ? -1 : 1));

                // t1 = (v2 - v1) / a
                double x = (finalSpeed - initialSpeed) / acceleration;

                // if acc = 0, there is no intersect with velocity,
                // therefore velocity will be equal to intial all distance
                double y = distance / Math.Abs(initialSpeed);

                // Example: v1 = v2 = 10 over 150 gives a = 0, x = NaN, so the time is 150 / 10 =
                // 15 s. With both speeds zero, y is infinite too and the duration becomes zero.
                double seconds = double.IsInfinity(x) || double.IsNaN(x) ? y : x;
                duration = double.IsInfinity(seconds) || double.IsNaN(seconds) ? TimeSpan.Zero : TimeUtils.TimeSpanFromSeconds(seconds);
            
                return acceleration;
            }
        }

        /// <summary>
        /// Solves (a/2)·t² + v·t − s = 0 for its roots (−v ± sqrt(D)) / a. Example: v = 10, a = −2,
        /// s = 24 gives D = 4 and roots 4 and 6, meaning the displacement is reached at 4 s, then
        /// again at 6 s after reversing.
        /// </summary>
        private TimeSpan CalcDuration(double initialSpeed, double acceleration, double discriminant, bool speedChangesSign)
        {
            // v = a * t / 2 +- Sqrt(V0^2 + 2 * a * S);
            var accHalf = acceleration / 2;
            var velocity = initialSpeed;
            if (discriminant >= 0)
            {
                // 'semi-interval method', find both roots.

                double x1 = (-velocity - Math.Sqrt(discriminant)) / (2 * accHalf);
                double x2 = (-velocity + Math.Sqrt(discriminant)) / (2 * accHalf);

                double positiveXMin = Math.Min(x1, x2);
                double positiveXMax = Math.Max(x1, x2);

                //first check cases where result is positive anyway
                if (positiveXMin >= 0 && positiveXMax >= 0)
                {
                    // When both roots are non-negative, speedChangesSign selects the later root,
                    // which is reached after the speed has reversed (6 s in the example above),
                    // and otherwise the earlier one (4 s).
                    return TimeUtils.TimeSpanFromSeconds(speedChangesSign ? positiveXMax : positiveXMin);
                }

                //we can return positive result
                if (positiveXMin < 0 && positiveXMax >= 0)
                {
                    // Only the larger root is non-negative here, so it is the one returned.
                    return TimeUtils.TimeSpanFromSeconds(Math.Max(positiveXMin, positiveXMax));
                }

                //both results are negative, boom
                ValidateUserInput(true, GsgUiTranslation.RsgEditorManeuverCantCalcManeuver());
            }

            // Reached when the discriminant is negative or no root is non-negative.
            return TimeSpan.Zero;
        }
    }
}
