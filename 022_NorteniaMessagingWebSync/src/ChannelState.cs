/*
 * Pairs a channel name, fixed at construction, with a subscription state that starts at
 * NotYetSubscribed and can be changed at any time; the WebSync transport keeps one per channel and
 * updates it from its connect and subscribe callbacks.
 */
using Nortenia.Commons.Util;
using Nortenia.MessagingInterfaces;


namespace Nortenia.Messaging.WebSync
{
  /// <summary>
  /// Various states that the client will find itself in.
  /// </summary>
  internal enum SubscriptionState
  {
    NotYetSubscribed,
    SubscriptionPending,
    Subscribed,
    ResubscriptionPending,
    Unsubscribed,
    SubscriptionFailed,
    ConnectFailed,
  }


  internal class ChannelState
  {
    private readonly string m_name;
    private SubscriptionState m_subscriptionState = SubscriptionState.NotYetSubscribed;


    public ChannelState( string name )
    {
      m_name = name;
    }


    public string Name
    {
      get { return m_name; }
    }


    public SubscriptionState SubscriptionState
    {
      get { return m_subscriptionState; }
      set { m_subscriptionState = value; }
    }
  }
}
