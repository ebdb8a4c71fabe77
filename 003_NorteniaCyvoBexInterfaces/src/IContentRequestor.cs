/*
 * Accepts provided-content responses and cancels pending requests by request id.
 */
using Nortenia.CyvoBex.Data.Message.V1;

namespace Nortenia.CyvoBex.Interfaces
{
  public interface IContentRequestor
  {
    void AcceptResponse( ContentProvidedData response );
    void CancelAsync( string requestId );
  }
}
