namespace Nortenia.CyvoBex.Interfaces.Messaging
{
  /// <summary>
  /// Counterpart to IServerUrlPublisher: looks up by event id what was published earlier.
  /// </summary>
  public interface IServerUrlRetriever
  {
    /// <summary>
    /// Retrieves a url matching the fragment of the url previously published under this eventId.
    /// </summary>
    string RetrieveServerUrl( string eventId );
  }
}
