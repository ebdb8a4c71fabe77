/*
 * Defines numeric error codes for the WebSync messaging component, whose static constructor
 * registers component code 210000. Each nested class's static constructor calls EnsureRegistered,
 * which makes the runtime run that outer constructor first, so reading any code registers the
 * component.
 */
using Nortenia.Commons;


namespace Nortenia.Messaging.WebSync
{
  internal static class WebSyncMessagingError
  {
    static WebSyncMessagingError()
    { 
      ErrorCodeHelper.RegisterComponentCode( 210000, "Messaging.WebSync" );
    }

    /// <summary>
    /// Has no body; calling it is enough to trigger the static constructor above.
    /// </summary>
    private static void EnsureRegistered()
    {
    }

    #region Sub-Components

    public static class Config
    {
      static Config()
      {
        EnsureRegistered();
      }

      /// <summary>
      /// Config codes use 211xxx and ChannelOps codes 212xxx within the component's range.
      /// </summary>
      public static readonly int INVALID_SERVER_URL = 211001;
    }


    public static class ChannelOps
    {
      static ChannelOps()
      {
        EnsureRegistered();
      }

      public static readonly int GENERAL_ERROR = 212001;
      public static readonly int CONNECT_ERROR = 212002;
      public static readonly int DISCONNECT_ERROR = 212003;
      public static readonly int SUBSCRIBE_ERROR = 212004;
      public static readonly int UNSUBSCRIBE_ERROR = 212005;
      public static readonly int PUBLISH_ERROR = 212006;
      public static readonly int RECEIVE_MESSAGE_ERROR = 212007;
      public static readonly int PROCESS_MESSAGE_ERROR = 212008;
    }
    #endregion
  }
}
