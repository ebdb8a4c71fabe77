namespace Nortenia.MessagingInterfaces
{
  /// <summary>
  /// Accepts outgoing messages; IsReady says whether it can take them yet.
  /// </summary>
  public interface IMessageSink<T>
    where T : class
  {
    bool IsReady { get; }
    
    /// <summary>
    /// Push message to be transported in asynchronous manner.
    /// </summary>
    /// <param name="message">the message to be delivered</param>
    void Push( Message<T> message );
  }
}
