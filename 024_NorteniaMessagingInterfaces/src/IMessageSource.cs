/*
 * Exposes an event that carries a received message and its channel.
 */
using System;
namespace Nortenia.MessagingInterfaces
{
  public interface IMessageSource<T> where T : class
  {
    event EventHandler<MessageReceivedEventArgs<T>> ReceivedMessage;
  }
}
