/*
 * Holds a vertical acceleration and its execution time as argument 0 of the VAccel command type.
 * The parameterless constructor sets only the type, and AcceptVisitor dispatches to the
 * VAccelCommand overload.
 */
using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class VAccelCommand : RsgCommand
    {
        public double VAccel
        {
            get { return args[0]; }
        }

        public VAccelCommand()
            : base(RsgCommandsFactory.VAccel)
        {
        }

        public VAccelCommand(TimeSpan timeToExec, double vertAcceleration)
            : base(RsgCommandsFactory.VAccel, timeToExec, new[] { vertAcceleration })
        {
        }

        public override void AcceptVisitor(IRsgCommandVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
