using Nortenia.MessagingFramework;
using Nortenia.MessagingInterfaces;


namespace Nortenia.Messaging.WebSync
{
  /// <summary>
  /// Builds transports that all share the same request URL (the messaging config's ServerUrl),
  /// domain and key, each with its own client and the injected messaging config.
  /// </summary>
  public class WebSyncMessagingTransportFactory : IMessagingTransportFactory<string>
  {
    private static readonly string WebSyncPrivateKey = "YOUR-WEBSYNC-DOMAIN-KEY";
    private static readonly string WebSyncDomain = "messaging-host.example";
    private readonly IMessagingConfig m_messagingConfig;


    public WebSyncMessagingTransportFactory( IMessagingConfig messagingConfig )
    {
      m_messagingConfig = messagingConfig;
    }


    public IMessageTransport<string> Create()
    {
      return new WebSync3MessageTransport( m_messagingConfig.ServerUrl, WebSyncDomain, WebSyncPrivateKey, m_messagingConfig );
    }
  }
}
