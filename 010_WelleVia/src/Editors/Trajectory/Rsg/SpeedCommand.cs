/*
 * Holds a speed and its execution time as argument 0 of the Speed command type. AcceptVisitor
 * dispatches to the visitor's SpeedCommand overload, and the parameterless constructor sets only
 * the command type.
 */
using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class SpeedCommand : RsgCommand
    {
        public double Speed
        {
            get { return args[0]; }
        }

        public SpeedCommand()
            : base(RsgCommandsFactory.Speed)
        {
        }

        public SpeedCommand(TimeSpan timeToExec, double speed)
            : base(RsgCommandsFactory.Speed, timeToExec, new[] { speed })
        {
        }

        public override void AcceptVisitor(IRsgCommandVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
