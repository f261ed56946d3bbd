/*
 * Forwards requested values to Output only while the gate is true. Requests made while the gate is
 * false are dropped, and when the gate turns false Output resets to default(T).
 */
using System;

namespace TalriTiaAppUtilities.StateMachine
{
    public class RequestInput<T> : IRequestInput<T>
    {
        public RequestInput(IActiveValue<Boolean> gate)
        {
            this.gate = gate;
            gate.ValueChanged += 
                (newValue) => { if (!newValue) output.Value=default(T); } ;
        }

        public  void RequestState(T desiredState)
        {
            if (gate.Value)
            {
                output.Value=desiredState;
            }
        }

        public IActiveValue<T> Output => output;

        public IActiveValue<Boolean> Ready => gate; 

        readonly ActiveValue<T> output = new ActiveValue<T>();

        readonly IActiveValue<Boolean> gate;
    }
}
