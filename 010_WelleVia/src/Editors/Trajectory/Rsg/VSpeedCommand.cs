/*
 * Holds a vertical speed and its execution time as argument 0 of the VSpeed command type. The
 * parameterless constructor sets only the type, and AcceptVisitor dispatches to the VSpeedCommand
 * overload.
 */
using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class VSpeedCommand : RsgCommand
    {
        public double VSpeed
        {
            get { return args[0]; }
        }

        public VSpeedCommand()
            : base(RsgCommandsFactory.VSpeed)
        {
        }

        public VSpeedCommand(TimeSpan timeToExec, double verticalVelo)
            : base(RsgCommandsFactory.VSpeed, timeToExec, new[] { verticalVelo })
        {
        }

        public override void AcceptVisitor(IRsgCommandVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
