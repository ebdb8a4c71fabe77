/*
 * Lifecycle states reported through the ConnectionStateChanged events of transports and sessions.
 */
namespace Nortenia.MessagingInterfaces
{
  public enum ConnectionState
  {
    Disconnected,
    Connecting,
    WaitingForRetry,
    ConnectedSubscriptionsPending,
    ConnectedAndSubscribed
  }
}
