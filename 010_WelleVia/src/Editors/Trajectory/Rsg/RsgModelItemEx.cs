/*
 * Model item that wraps one command together with its list index and selection flag. A padding
 * item wraps a KeepGoingCommand built from a start time and length. Any other command has a zero
 * TimeLength, and setting one on it throws. The command is cloned on construction, on copy and
 * before each visit, so neither the caller's object nor a visitor can change the stored command.
 * StartTime reads and writes the command's own Time.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.BaseTypes;
    using System;

    internal class RsgModelItemEx : RsgModelItem
    {
        #region Fields

        private readonly IRsgCommand command;
        private bool isSelected;

        #endregion

        #region Construction

        /// <summary>
        /// Builds a padding item; the start time and length are stored in the new KeepGoingCommand
        /// rather than in the item itself.
        /// </summary>
        public RsgModelItemEx(TimeSpan startTime, TimeSpan TimeLength, int index = 0, bool selected = false)
        {
            this.command = new KeepGoingCommand(startTime, TimeLength);
            this.Index = index;
            this.isSelected = selected;
        }

        public RsgModelItemEx(IRsgCommand command, int index = 0)
        {
            this.command = (IRsgCommand)command.Clone();
            this.Index = index;
            this.isSelected = false;
        }

        public RsgModelItemEx(RsgModelItemEx other)
        {
            // Copies index and selection and clones the command, so the two items hold separate
            // command objects.
            this.command = (IRsgCommand)other.command.Clone();
            this.Index = other.Index;
            this.isSelected = other.isSelected;
        }

        #endregion

        #region Properties

        public string Name { get { return this.command.Name; } }
        public RsgCommandsFactory.CommandTableEntry CommandType { get { return command.CommandType; } }
        public int Index { get; set; }
        public TimeSpan StartTime { get { return this.command.Time; } set { this.command.Time = value; } }
        /// <summary>
        /// For a padding item starting at 10 s with length 5 s this is 15 s; for any other command
        /// it equals StartTime.
        /// </summary>
        public TimeSpan EndTime { get { return StartTime + TimeLength; } }

        public TimeSpan TimeLength
        {
            get { return (this.command is KeepGoingCommand) ? ((KeepGoingCommand)this.command).TimeLength : TimeSpan.Zero; }

            set
            {
                if (this.command is KeepGoingCommand)
                {
                    ((KeepGoingCommand)this.command).TimeLength = value;
                }
                else
                {
                    throw new ArgumentException("Comman doesn't have time length");
                }
            }
        }

        /// <summary>
        /// If True - the current item is some keep going blank for time keeping purpose
        /// and has no commands
        /// </summary>
        public bool IsPadding { get { return (this.command is KeepGoingCommand); } }

        public bool IsSelected { get { return this.isSelected; } set { this.isSelected = value; } }
        public IRsgCommand Command { get { return this.command; } }

        #endregion

        #region Public

        public void AcceptVisitor(IRsgCommandVisitor visitor)
        {
            // in case uninitalized or empty item
            if (this.command == null)
            {
                return;
            }

            // The visitor works on a copy, so a serializer or deserializer cannot alter the stored
            // command.
            IRsgCommand clonedCommand = (IRsgCommand)this.command.Clone();
            clonedCommand.AcceptVisitor(visitor);
        }

        #endregion
    }
}
