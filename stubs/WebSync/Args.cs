// Stand-in for the WebSync 3 argument types (FM.WebSync.Core): the values the client takes and
// hands to its callbacks, as far as the messaging transport uses them.
using System;

namespace FM.WebSync.Core
{
  public class ClientArgs
  {
    public string RequestUrl { get; set; }
    public string DomainName { get; set; }
    public string DomainKey { get; set; }
  }

  public class PublishingClient
  {
    public string Id { get; set; }
  }

  public class ConnectArgs
  {
    public bool StayConnected { get; set; }
    public Action<ConnectSuccessArgs> OnSuccess { get; set; }
    public Action<ConnectFailureArgs> OnFailure { get; set; }
    public Action<StreamFailureArgs> OnStreamFailure { get; set; }
  }

  public class ConnectSuccessArgs
  {
    public bool IsReconnect { get; set; }
    public int Latency { get; set; }
  }

  public class ConnectFailureArgs
  {
    public bool IsReconnect { get; set; }
    public int ErrorCode { get; set; }
    public int Latency { get; set; }
    public Exception Exception { get; set; }
  }

  public class StreamFailureArgs
  {
    public bool WillReconnect { get; set; }
    public int ErrorCode { get; set; }
    public int Latency { get; set; }
    public Exception Exception { get; set; }
  }

  public class SubscribeArgs
  {
    public string Channel { get; set; }
    public Action<SubscribeSuccessArgs> OnSuccess { get; set; }
    public Action<SubscribeFailureArgs> OnFailure { get; set; }
    public Action<SubscribeReceiveArgs> OnReceive { get; set; }
  }

  public class SubscribeSuccessArgs
  {
    public bool IsResubscribe { get; set; }
  }

  public class SubscribeFailureArgs
  {
    public bool IsResubscribe { get; set; }
    public int ErrorCode { get; set; }
    public Exception Exception { get; set; }
  }

  public class SubscribeReceiveArgs
  {
    public string Channel { get; set; }
    public string DataJson { get; set; }
    public PublishingClient PublishingClient { get; set; }
  }

  public class PublishArgs
  {
    public string Channel { get; set; }
    public string DataJson { get; set; }
    public Action<PublishSuccessArgs> OnSuccess { get; set; }
    public Action<PublishFailureArgs> OnFailure { get; set; }
  }

  public class PublishSuccessArgs
  {
  }

  public class PublishFailureArgs
  {
    public int ErrorCode { get; set; }
    public Exception Exception { get; set; }
  }

  public class DisconnectArgs
  {
    public Action<DisconnectSuccessArgs> OnSuccess { get; set; }
    public Action<DisconnectFailureArgs> OnFailure { get; set; }
  }

  public class DisconnectSuccessArgs
  {
  }

  public class DisconnectFailureArgs
  {
    public int ErrorCode { get; set; }
    public Exception Exception { get; set; }
  }
}
