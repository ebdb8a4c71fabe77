namespace Nortenia.MessagingInterfaces
{
  /// <summary>
  /// The stages a transport moves through from disconnected to subscribed.
  /// </summary>
  public enum ConnectionState
  {
    Disconnected,
    Connecting,
    WaitingForRetry,
    ConnectedSubscriptionsPending,
    ConnectedAndSubscribed,

    // other names callers use for the stages above (same values)
    Subscribing = ConnectedSubscriptionsPending,
    Connected = ConnectedAndSubscribed,
    Up = ConnectedAndSubscribed
  }
}
