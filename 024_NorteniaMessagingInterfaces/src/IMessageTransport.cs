using System;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
namespace Nortenia.MessagingInterfaces
{
  /// <summary>
  /// Both a source and a sink, with connection state changes and errors raised as events.
  /// </summary>
  public interface IMessageTransport<T> : IMessageSource<T>, IMessageSink<T>
    where T : class
  {
    ConnectionState ConnectionState { get; }
    bool IsConnected { get; }

    /// <summary>
    /// An identifier for this client. This is typically available not long after the 
    /// connection has been established but may be available earlier depending on implementation.
    /// </summary>
    string ClientId { get; }

    /// <summary>
    /// Returns at once; progress is reported through ConnectionStateChanged and errors through
    /// ErrorEncountered.
    /// </summary>
    void ConnectAsync( SessionParticipationParams participationParams );
    void DisconnectAsync();

    event EventHandler<ObjectEventArgs<ConnectionState>> ConnectionStateChanged;
    event EventHandler<ErrorEventArgs> ErrorEncountered;
  }
}
