/*
 * Holds the process-wide IThreadDispatcher, which starts as one that runs actions inline on the
 * calling thread.
 */
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Delegates;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// Point of access to the current thread dispatcher.
    /// </summary>
    public static class ThreadDispatcher
    {
        public static IThreadDispatcher Current { get; set; }

        static ThreadDispatcher()
        {
            Current = new NullThreadDispatcher();
        }

        public static void RunOnUIThread( GenericDelegate.NoArgs action )
        {
            // If Current has been set to null, the action is silently not run.
            if ( Current != null ) {
                Current.RunOnUIThread( action );
            }
        }
    }
}
