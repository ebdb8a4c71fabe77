namespace Nortenia.CyvoBex.Messaging
{
  /// <summary>
  /// The state within the ContentRetrievalManager state diagram.
  /// </summary>
  public enum ContentRetrievalState
  {
    /// <summary>
    /// Order follows the retrieval state diagram; Abandoned is the final state.
    /// </summary>
    RequestPending,
    WaitingForResponse,
    WaitingForRetry,
    Abandoned
  }
}
