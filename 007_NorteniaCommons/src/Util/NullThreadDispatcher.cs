using Nortenia.CommonInterfaces;
using Nortenia.Commons.Delegates;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Dispatcher that runs every action directly on the calling thread.
    /// </summary>
    public class NullThreadDispatcher : IThreadDispatcher
    {
        public void RunOnUIThread( GenericDelegate.NoArgs action )
        {
            // Runs synchronously on the calling thread. Exceptions thrown by the action propagate
            // to the caller.
            action();
        }

        public void MarshalIfNecessary( GenericDelegate.NoArgs action )
        {
            action();
        }
    }
}
