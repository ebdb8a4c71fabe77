/*
 * Outlines a generic state machine whose states are keyed by one type and fed inputs of another.
 * As shown, StateBroker.GetState returns null for every id, AcceptInput returns a new empty
 * StateAction, and OnLeftState does nothing; only OnEnteredState acts, raising EnteredState with
 * the previous state.
 */
namespace Nortenia.Commons.StateMachines
{
    public class StateBroker<StateIdT, InputT>
    {
        System.Collections.Generic.Dictionary<StateIdT, StateFactory<StateIdT, InputT>> m_factories;

        public State<StateIdT, InputT> GetState(StateIdT stateId)
        {
            return null;
        }
    }

    public class StateAction
    {

    }
    
    public abstract class State<StateIdT, InputT>
    {
        /// <summary>
        /// Static on a generic class, so one broker is shared by all states with the same StateIdT
        /// and InputT, and only this assembly can assign it.
        /// </summary>
        public static StateBroker<StateIdT, InputT> StateBroker { get; internal set; }

        public delegate void StateTransitionEventHandler(State<StateIdT, InputT> fromState);

        protected event StateTransitionEventHandler EnteredState;

        protected virtual void OnEnteredState(State<StateIdT, InputT> fromState)
        {
            if (EnteredState != null)
            {
                EnteredState(fromState);
            }
        }

        protected virtual void OnLeftState(State<StateIdT, InputT> targetState)
        {
        }

        public StateAction AcceptInput(InputT input)
        {
            return DoNothing();
        }

        protected StateAction DoNothing()
        {
            return new StateAction();
        }
    }
}
