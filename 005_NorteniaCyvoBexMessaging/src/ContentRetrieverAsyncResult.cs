/*
 * Wraps an AsyncContentRequestStatus in an async result and relays its progress and completion
 * events to subscribers of this object. The status is passed to the base class as its state and
 * read back through RequestStatus. When the status completes, Completed is raised first and only
 * then is the async result marked done. A waiter therefore sees completion only after the handlers
 * have run. CancelAsync forwards the request id to the requestor given at construction.
 */
namespace Nortenia.CyvoBex.Messaging
{
  using System;
  using CyvoBex.Data.Message.V1;
  using CyvoBex.Interfaces;
  using Nortenia.Commons.EventHandling;
  using Nortenia.Commons.Util;

  /// <summary>
  /// The objects (subclasses) retrieve content remotely and the code that requests the content is notified when the content arrives.
  /// This is result of a async call to a content retriever.
  /// </summary>
  public class ContentRetrieverAsyncResult : Wintellect.Threading.AsyncProgModel.AsyncResult<AsyncContentRequestStatus<ContentRequestData>>
  {
    private static readonly LogHelper m_logger = new LogHelper( "Nortenia.CyvoBex.Messaging.ContentRetrieverAsyncResult" );

    private readonly IContentRequestor m_requestor;
    public event EventHandler<Nortenia.CommonInterfaces.EventHandling.ObjectEventArgs<AsyncContentRequestStatus<ContentRequestData>>> ProgressUpdated;
    public event EventHandler<Nortenia.CommonInterfaces.EventHandling.ObjectEventArgs<AsyncContentRequestStatus<ContentRequestData>>> Completed;

    public ContentRetrieverAsyncResult( IContentRequestor requestor, AsyncContentRequestStatus<ContentRequestData> requestStatus )
      : base( InternalCompleted, requestStatus )
    {
      m_requestor = requestor;
      requestStatus.Completed += ( sender, state ) =>
      {
        try
        {
          EventUtility.FireEvent( Completed, sender, state );
        }
        catch( Exception e )
        {
          // An exception from a Completed handler is recorded on the status and logged, so it does
          // not stop the call to SetAsCompleted below.
          requestStatus.AddNotificationError( e );
          m_logger.LogError( "Error firing Completed event on AsyncContentRequestStatus.", e );
        }
  
        // Completes with the status itself as the result, flagged as not completed synchronously.
        SetAsCompleted( requestStatus, false );
      };
      requestStatus.ProgressUpdated += ( sender, state ) => EventUtility.FireEvent( ProgressUpdated, sender, state );
    }

    /// <summary>
    /// Does nothing; callers observe completion through the Completed event or the base wait
    /// handle.
    /// </summary>
    private static void InternalCompleted( System.IAsyncResult ar ) { }

    public override string ToString()
    {
      AsyncContentRequestStatus<ContentRequestData> reqStat = RequestStatus;
      return string.Format( "{0}, {1}", reqStat.RequestData.ContentRef.Uri, reqStat );
    }

    public void CancelAsync()
    {
      m_requestor.CancelAsync( RequestStatus.RequestId );
    }

    public AsyncContentRequestStatus<ContentRequestData> RequestStatus
    {
      get
      {
        // AsyncState is the status passed to the base constructor, so this cast matches that type.
        return (AsyncContentRequestStatus<ContentRequestData>) AsyncState;
      }
    }

    public bool IsComplete
    {
      get
      {
        // Reads completion from the status rather than from the base async result.
        return RequestStatus.IsComplete;
      }
    }
  }
}
