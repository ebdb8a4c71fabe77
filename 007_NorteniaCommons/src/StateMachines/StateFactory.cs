namespace Nortenia.Commons.StateMachines
{
    /// <summary>
    /// A delegate pattern for <see cref="StateMachineAssembler{StateIdT}" />'s way to have
    /// subcomponents ask for resource states.
    /// </summary>
    /// <returns>Any valid instance.</returns>
    public delegate State<StateIdT, InputT> StateFactory<StateIdT, InputT>();
}
