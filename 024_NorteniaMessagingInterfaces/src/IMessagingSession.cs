/*
 * Session over messages: Join with participation parameters, Leave, and events for connection
 * state changes and received messages, while sending comes through the inherited Push.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;
namespace Nortenia.MessagingInterfaces
{
  public interface IMessagingSession<T> : IMessageSink<T> where T : class
  {
    bool IsConnected { get; }

    void Join( SessionParticipationParams participationParams );
    void Leave();

    event EventHandler<ObjectEventArgs<ConnectionState>> ConnectionStateChanged;
    event EventHandler<ObjectEventArgs<Message<T>>> MessageReceived;
  }
}
