namespace Nortenia.CyvoBex.Interfaces.Messaging
{
  /// <summary>
  /// Publishes a template URL under an event id and returns the fragment that refers to it.
  /// </summary>
  public interface IServerUrlPublisher
  {
    /// <summary>
    /// Adds a url that's published and returns the URL fragment to reference it.
    /// </summary>
    string PublishServerUrl( string eventId, string templateUrl );
  }
}
