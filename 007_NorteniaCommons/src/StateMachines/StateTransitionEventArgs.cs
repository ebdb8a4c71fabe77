/*
 * Carries the other state of a transition to event handlers; it is set once in the constructor and
 * read-only afterwards.
 */
using System;

namespace Nortenia.Commons.StateMachines
{
    public class StateTransitionEventArgs<StateIdT, InputT> : EventArgs
    {
        public StateTransitionEventArgs(State<StateIdT, InputT> otherState)
        {
            OtherState = otherState;
        }

        public State<StateIdT, InputT> OtherState { get; private set; }
    }
}
