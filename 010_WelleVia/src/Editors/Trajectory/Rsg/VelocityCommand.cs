/*
 * Holds a speed and a heading with their execution time for the Velocity command type.
 * AcceptVisitor dispatches to the VelocityCommand overload, and the parameterless constructor sets
 * only the type.
 */
using System;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class VelocityCommand : RsgCommand
    {
        public double Speed
        {
            get { return args[0]; }
        }
        /// <summary>
        /// Heading is argument 1, matching the constructor's order of speed over ground, then
        /// heading.
        /// </summary>
        public double Heading
        {
            get { return args[1]; }
        }

        public VelocityCommand()
            : base(RsgCommandsFactory.Velocity)
        {
        }

        public VelocityCommand(TimeSpan timeToExec, double speedOverGround, double headingDegree)
            : base(RsgCommandsFactory.Velocity, timeToExec, new[] { speedOverGround, headingDegree })
        {
        }

        public override void AcceptVisitor(IRsgCommandVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
