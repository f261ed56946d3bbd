/*
 * Defines the command node classes for trajectory commands, each bound to one RsgCommandsFactory
 * entry through its base constructor. The parametrized nodes add nothing beyond that entry. The
 * EcefPosition and KeepGoing nodes build their own WinForms editor in DoCreateControl and keep it
 * in a field. Their command methods later read values back from that field, so DoCreateControl
 * must run before any command is created.
 */
using System;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TortaNia.BaseTypes;
using TortaNiaControls.Controls;
using WelleVia.Editors.Trajectory.Rsg;
using WelleVia.Translation;

namespace GsgUi.Editors.Trajectory.Rsg {
    #region Parametrized Command Nodes

    /// <summary>
    /// These eight classes differ only in the factory entry they pass to ParametrizedCommandNode,
    /// which does the rest of the work.
    /// </summary>
    internal class HeadingCommandNode : ParametrizedCommandNode {
        public HeadingCommandNode() : base(RsgCommandsFactory.Heading) { }
    }
    internal class DPryAttitudeCommandNode : ParametrizedCommandNode {
        public DPryAttitudeCommandNode() : base(RsgCommandsFactory.DPryAttitude) { }
    }
    internal class DPryRateCommandNode : ParametrizedCommandNode {
        public DPryRateCommandNode() : base(RsgCommandsFactory.DPryRate) { }
    }
    internal class EcefVelocityCommandNode : ParametrizedCommandNode {
        public EcefVelocityCommandNode() : base(RsgCommandsFactory.EcefVelocity) { }
    }
    internal class EcefAccelCommandNode : ParametrizedCommandNode {
        public EcefAccelCommandNode() : base(RsgCommandsFactory.EcefAccel) { }
    }
    internal class EnuVelocityCommandNode : ParametrizedCommandNode {
        public EnuVelocityCommandNode() : base(RsgCommandsFactory.EnuVelocity) { }
    }
    internal class EnuAccelCommandNode : ParametrizedCommandNode {
        public EnuAccelCommandNode() : base(RsgCommandsFactory.EnuAccel) { }
    }
    internal class KeplerOrbitCommandNode : ParametrizedCommandNode {
        public KeplerOrbitCommandNode() : base(RsgCommandsFactory.KeplerOrbit) { }
    }

    #endregion

    #region EcefPosition

    internal class EcefPositionCommandNode : RsgCommandControlNode {
        public EcefPositionCommandNode() : base(RsgCommandsFactory.EcefPosition) {
        }

        protected override Control DoCreateControl(IRsgCommand command) {
            // A new control is made on every call and replaces the field, so commands are always
            // built from the most recent control.
            ecefPosCtrl = new EcefPosCtrl();
            
            // A null command means a new node, so the control keeps its defaults. Otherwise the
            // cast expects an EcefPositionCommand, and any other type throws InvalidCastException.
            if (command != null) {
                var eco = (EcefPositionCommand) command;
                ecefPosCtrl.SetEcefPoint(new OrthoPoint(eco.X, eco.Y, eco.Z));
            }

            ecefPosCtrl.Orientation = EcefPosCtrl.OrientationType.Vertical;
            ecefPosCtrl.Anchor = AnchorStyles.None;
            ecefPosCtrl.AutoSize = true;

            return ecefPosCtrl;
        }

        protected override IRsgCommand DoCreateCommand(TimeSpan time) {
            // Returns null because the command is built in DoCreateCommands.
            return null;//use DoCreateCommands instead
        }


        protected override IRsgCommand[] DoCreateCommands(TimeSpan time, IRsgEngineStateProvider stateProvider) {
            // Depends on DoCreateControl having set ecefPosCtrl first. The state provider is not
            // used here.
            var point = ecefPosCtrl.GetEcefPoint();
            // Returns a single command at the given time, using the X, Y and Z from the control.
            return new IRsgCommand[] {
                new EcefPositionCommand(time, point.X, point.Y, point.Z),
            };
        }

        private EcefPosCtrl ecefPosCtrl;
    }

    #endregion

    #region KeepGoing

    internal class KeepGoingCommandNode : RsgCommandControlNode {
        /// <summary>
        /// The display text joins the fixed "KEEP GOING" prefix with the translated command name in
        /// parentheses.
        /// </summary>
        public KeepGoingCommandNode() :
        base(RsgCommandsFactory.KeepGoing, "KEEP GOING (" + WelleViaTranslation.CommandKeepGoing() + ")") {
        }

        protected override Control DoCreateControl(IRsgCommand command) {
            var layout = new TableLayoutPanel {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Dock = DockStyle.Fill,
            };
            // Styles and cells are added without a relayout after each one. ResumeLayout(true)
            // then lays everything out in one pass.
            layout.SuspendLayout();

            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            layout.RowCount = 2;
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // Only row 0 holds controls. This 100 percent row takes up the remaining height below
            // them.
            layout.RowStyles.Add(new RowStyle(SizeType.Percent,100));

            var timeLengthLabel = new Label {
                Text = WelleViaTranslation.RsgCommandKeepGoingLabel(),
                AutoSize = true,
                Anchor = AnchorStyles.Right,
            };
            // Setting Parent already adds the control to the panel. The Controls.Add call below
            // then moves it into cell (1, 0).
            timeLength = new TimeSpanCtrl {
                Parent = layout,
                AutoSize = true,
                Anchor = AnchorStyles.Left | AnchorStyles.Right
            };
            if (command != null) {
                var keepGoingCommand = (KeepGoingCommand)command;
                // The cast expects a KeepGoingCommand. Its stored length preloads the editor.
                timeLength.Interval = keepGoingCommand.TimeLength;
            }

            layout.Controls.Add(timeLengthLabel, 0, 0);
            layout.Controls.Add(timeLength, 1, 0);

            layout.Anchor = AnchorStyles.None;
            layout.AutoSize = true;

            layout.ResumeLayout(true);
            return layout;
        }

        protected override IRsgCommand DoCreateCommand(TimeSpan time) {
            // The command starts at time and lasts for the interval read from the control, so
            // DoCreateControl must have run first.
            return new KeepGoingCommand(time, timeLength.Interval);
        }

        private TimeSpanCtrl timeLength;
    }

    #endregion
}
