/*
 * Event data pairing a received message with the channel string it came on, as raised by
 * IMessageSource.ReceivedMessage; both values are stored without checks and are read-only.
 */
using System;
namespace Nortenia.MessagingInterfaces
{
  public class MessageReceivedEventArgs<T> : EventArgs
    where T : class
  {
    private readonly Message<T> m_message;
    private readonly string m_channel;

    public MessageReceivedEventArgs( Message<T> message, string channel )
    {
      m_message = message;
      m_channel = channel;
    }

    public Message<T> Message
    {
      get { return m_message; }
    }

    public string Channel
    {
      get { return m_channel; }
    }
  }
}
