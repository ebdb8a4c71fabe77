using System;

namespace Nortenia.Commons.Threading
{
    /// <summary>
    /// Simple suppressor for cyclic messages
    /// This is like a stack that allows arbitrary depth.
    /// </summary>
    public static class CyclicMessageSuppressor
    {
        /// <summary>
        /// IsHandlingRemoteCall needs to be reset to false within a
        /// signal handler or remote handler method to prevent suppression
        /// of outgoing signals that need to be sent.
        /// True if the a remote message is being executed.
        /// </summary>
        public static bool IsHandlingRemoteCall
        {
            get { return m_isHandlingRemoteCall; }
            set { m_isHandlingRemoteCall = value; }
        }

        /// <summary>
        /// Each thread has its own copy starting as false, so the flag must be set and cleared on
        /// the thread handling the call.
        /// </summary>
        [ThreadStatic]
        public static bool m_isHandlingRemoteCall = false;
    }
}
