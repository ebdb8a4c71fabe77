using System;
using Nortenia.CyvoBex.Data.Message.V1;

namespace Nortenia.CyvoBex.Interfaces
{
  /// <summary>
  /// Defines a method for retrieving remote content.  
  ///
  /// This is intended to add/replace events for certain features (like the movie viewer)
  /// </summary>
  public interface IContentRetriever
  {
    /// <summary>
    /// Follows the Begin pattern and returns IAsyncResult. Progress and completion are reported
    /// through the two callbacks with the same status type.
    /// </summary>
    IAsyncResult BeginRetrieve( string owner, string uri, Action<AsyncContentRequestStatus<ContentRequestData>> onProgress, Action<AsyncContentRequestStatus<ContentRequestData>> onComplete);
  }
}
