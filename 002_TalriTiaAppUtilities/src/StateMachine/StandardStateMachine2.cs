using TalriTiaAppUtilities.Time;

namespace TalriTiaAppUtilities.StateMachine
{
    /// <summary>
    /// The standard state machine under the name the eCall controller uses.
    /// </summary>
    public class StandardStateMachine2 : StandardStateMachine
    {
        public StandardStateMachine2(string name, ITimeProvider timeProvider)
            : base(name, timeProvider)
        {
        }
    }
}
