using Nortenia.MessagingFramework;
using Nortenia.MessagingInterfaces;


namespace Nortenia.Messaging.WebSync
{
  /// <summary>
  /// Builds transports that all share the same request URL, domain and key, each with its own
  /// client and the injected messaging config.
  /// </summary>
  public class WebSyncMessagingTransportFactory : IMessagingTransportFactory<string>
  {
    private static readonly string WebSyncPrivateKey = "YOUR-WEBSYNC-DOMAIN-KEY";
    private static readonly string WebSyncDomain = "messaging-host.example";
    private static readonly string WebSyncRequestUrl = "http://v3.websync.fm/request.ashx";
    private readonly IMessagingConfig m_messagingConfig;


    public WebSyncMessagingTransportFactory( IMessagingConfig messagingConfig )
    {
      m_messagingConfig = messagingConfig;
    }


    public IMessageTransport<string> Create()
    {
      return new WebSync3MessageTransport( WebSyncRequestUrl, WebSyncDomain, WebSyncPrivateKey, m_messagingConfig );
    }
  }
}
