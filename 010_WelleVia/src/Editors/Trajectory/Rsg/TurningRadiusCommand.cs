/*
 * Holds a turning radius and its execution time as argument 0 of the TurningRadius command type.
 * The parameterless constructor sets only the type, and AcceptVisitor dispatches to the visitor's
 * TurningRadiusCommand overload.
 */
using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class TurningRadiusCommand : RsgCommand
        {
            public double Radius
            {
                get { return args[0]; }
            }

            public TurningRadiusCommand()
                : base(RsgCommandsFactory.TurningRadius)
            {
            }

            public TurningRadiusCommand(TimeSpan timeToExec, double radius)
                : base(RsgCommandsFactory.TurningRadius, timeToExec, new[] { radius })
            {
            }

            public override void AcceptVisitor(IRsgCommandVisitor visitor)
            {
                visitor.Visit(this);
            }
    }
}
