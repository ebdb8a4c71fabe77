namespace Nortenia.CyvoBex.Messaging
{
  /// <summary>
  /// The state that a content retrieval request is in.
  /// </summary>
  public enum RetrieveContentRequestState
  {
    /// <summary>
    /// The requested content was not found.
    /// </summary>
    NotFound,

    /// <summary>
    /// The requested content did not match what we thought it would.
    /// </summary>
    WrongVersion,

    /// <summary>
    /// The content was not transmitted because of an internal error.
    /// </summary>
    ProviderError,

    /// <summary>
    /// There was an error transmitting the data after it has been decoded.
    /// </summary>
    TransmissionError,

    /// <summary>
    /// Some but not all the content was transmitted.
    /// </summary>
    SomeContentRetrieved,

    /// <summary>
    /// All the content was transmitted.
    /// </summary>
    AllContentRetrieved
  }
}
