using Nortenia.Commons;

namespace Nortenia.MessagingFramework
{
    ///<summary>
    /// Class defining the error codes for the Messaging portion of the system. 
    ///</summary>
    public static class MessagingError
    {
        /// <summary>
        /// This registers the 200000 base with the helper when the class is first used; the codes
        /// below lie in that range, 201xxx for config and 202xxx for dispatch.
        /// </summary>
        private static readonly int COMPONENT = ErrorCodeHelper.RegisterComponentCode(200000, "Messaging");

        public static class Config
        {
            public static readonly int INVALID_TRANSPORT = COMPONENT + 1001;
        }

        public static class Dispatch
        {
            public static readonly int NO_ROUTE_FOR_MESSAGE_CATEGORY = COMPONENT + 2001;
        }
    }
}
