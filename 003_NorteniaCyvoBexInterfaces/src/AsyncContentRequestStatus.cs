/*
 * Tracks one content request whose content arrives as numbered Base64 pieces. Each piece goes
 * through AddResponse, which drops repeated sequence numbers, updates progress and error state,
 * and raises ProgressUpdated. Once every number from 1 up to the piece flagged complete is
 * present, it joins the pieces in sequence order into Content, sets IsComplete and raises
 * Completed instead. Listener failures are recorded separately through AddNotificationError and do
 * not affect the request's own error state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Data.Message.V1;

namespace Nortenia.CyvoBex.Interfaces
{
  /// <summary>
  /// The only problem with this approach is close alignment with the message format.
  /// </summary>
  public class AsyncContentRequestStatus<T>
      where T : class
  {
    private static readonly LogHelper s_logger = new LogHelper( "Nortenia.CyvoBex.Interfaces.AsyncContentRequestStatus" );

    public event EventHandler<ObjectEventArgs<AsyncContentRequestStatus<T>>> ProgressUpdated;
    public event EventHandler<ObjectEventArgs<AsyncContentRequestStatus<T>>> Completed;

    private readonly string m_requestId;
    private readonly T m_requestData;
    private readonly List<ContentProvidedData> m_responses = new List<ContentProvidedData>();
    private readonly List<Exception> m_notificationErrors = new List<Exception>();
    /// <summary>
    /// Expected decoded size; zero or less means progress is measured by piece count instead.
    /// </summary>
    private readonly long m_sizeInBytes;
    /// <summary>
    /// Sequence number of the piece flagged complete; it stays zero until that piece arrives, which
    /// keeps HaveReceivedAllPieces false.
    /// </summary>
    private int m_maxSeqNum;
    /// <summary>
    /// Running count of unpadded Base64 characters, not decoded bytes.
    /// </summary>
    private long m_bytesReceived;

    public AsyncContentRequestStatus( T requestData, long sizeInBytes, string description )
    {
      m_requestId = Guid.NewGuid().ToString();
      m_requestData = requestData;
      m_sizeInBytes = sizeInBytes;

      Description = description;
      IsComplete = false;
      ErrorCode = null;
      Content = null;
      EstimatedCompletion = null;
      LastUpdate = null;
      PercentComplete = null;
      BytesRetrieved = null;
      BytesTotal = null;
      RequestTime = DateTime.Now;
    }

    /// <summary>
    /// True when the time since the last piece, or since the request if no piece has arrived, is
    /// strictly longer than the threshold; with a 30 second threshold, a last update 31 seconds ago
    /// counts as idle.
    /// </summary>
    public bool IsIdle( TimeSpan whatIsIdle )
    {
      DateTime lastUpdateOrRequest = LastUpdate.HasValue ? LastUpdate.Value : RequestTime;
      DateTime currentTime = DateTime.Now;
      TimeSpan idleTime = currentTime.Subtract( lastUpdateOrRequest );
      return idleTime.CompareTo( whatIsIdle ) > 0;
    }

    public string RequestId { get { return m_requestId; } }
    public T RequestData { get { return m_requestData; } }
    public string Description { get; set; }
    public int? PercentComplete { get; private set; }
    public long? BytesRetrieved { get; private set; }
    public long? BytesTotal { get; private set; }
    public DateTime RequestTime { get; private set; }
    public DateTime? LastUpdate { get; private set; }
    public TimeSpan? EstimatedCompletion { get; private set; }
    public bool IsComplete { get; private set; }
    /// <summary>
    /// Reflects only the absence of errors, so a request that has not finished is still reported as
    /// successful.
    /// </summary>
    public bool IsSuccessful { get { return !HasError; } }
    public bool HasError { get { return !string.IsNullOrEmpty( ErrorDescription ) || ErrorCode.HasValue; } }
    public bool IsFailure { get { return HasError; } }

    public bool HasNotificationErrors
    {
      get { return m_notificationErrors.Count > 0; }
    }

    public IEnumerable<Exception> NotificationErrors
    {
      get { return m_notificationErrors; }
    }

    public int? ErrorCode { get; private set; }
    public string ErrorDescription { get; private set; }
    public Base64EncodedBytes Content { get; private set; }

    public void AddResponse( ContentProvidedData response )
    {
      // Duplicates are matched on sequence number alone; a repeat is logged and leaves progress,
      // errors and events untouched.
      ContentProvidedData previousResponse = m_responses.Find( x => x.SequenceNumber == response.SequenceNumber );
      if( null != previousResponse )
      {
        s_logger.LogWarningFormat( "Ignoring duplicate receipt of sequence #{0} of {1}."
              , response.SequenceNumber
              , response.ContentRef.Uri );

        return;
      }

      LastUpdate = DateTime.Now;
      if( response.IsComplete )
      {
        m_maxSeqNum = response.SequenceNumber;
      }

      m_responses.Add( response );
      // Counts Base64 characters without padding; these are turned into decoded bytes (3 per 4
      // characters) before they are compared with a byte size.
      m_bytesReceived += response.ContentBase64.TrimEnd( '=' ).Length;

      if( m_sizeInBytes > 0 )
      {
        // Example: with a 300-byte size and 400 unpadded characters received, 400 * 3 / 4 = 300 is
        // passed against 300.
        PercentComplete = MathUtility.PercentageAsInt( m_bytesReceived * 3 / 4, m_sizeInBytes );
      }
      else if( m_maxSeqNum > 0)
      {
        // Without a known size, progress is pieces held against the final sequence number, for
        // example 2 pieces against a final number of 4; until the final piece arrives,
        // PercentComplete stays null.
        PercentComplete = MathUtility.PercentageAsInt( m_responses.Count, m_maxSeqNum );
      }

      // Errors are only ever set and never cleared, so a later piece without an error leaves an
      // earlier error in place.
      if( 0 != response.ErrorCode )
      {
        ErrorCode = response.ErrorCode;
      }

      if( !string.IsNullOrEmpty( response.ErrorDescription ) )
      {
        ErrorDescription = response.ErrorDescription;
      }

      // Checked after every accepted piece, so pieces may arrive in any order and the piece
      // flagged complete need not come last.
      if( HaveReceivedAllPieces )
      {
        var buffer = new StringBuilder();
        // Sorting by sequence number puts the Base64 text in order before it is joined; pieces
        // with empty text are skipped.
        m_responses.Sort( (x, y) => NumericUtility.CompareInts( x.SequenceNumber, y.SequenceNumber ) );
        foreach( ContentProvidedData data in m_responses )
        {
          if( !string.IsNullOrEmpty( data.ContentBase64 ) )
          {
            buffer.Append( data.ContentBase64 );
          }
        }
        // If every piece carried empty text, Content stays null even though the request completes.
        if( 0 < buffer.Length )
        {
          Content = Base64EncodedBytes.FromEncoded( buffer.ToString() );
        }
        IsComplete = true;
        EventUtility.FireEvent( Completed, this, new ObjectEventArgs<AsyncContentRequestStatus<T>>( this ) );
      }
      else
      {
        EventUtility.FireEvent( ProgressUpdated, this, new ObjectEventArgs<AsyncContentRequestStatus<T>>( this ) );
      }
    }

    /// <summary>
    /// Requires every sequence number from 1 through m_maxSeqNum to be present; with a maximum of
    /// 3, holding pieces 1 and 3 returns false.
    /// </summary>
    protected bool HaveReceivedAllPieces
    {
      get
      {
        if( 0 == m_maxSeqNum )
          return false;

        for( int seqNum = 1; seqNum <= m_maxSeqNum; ++seqNum )
        {
          // Copied into a local so the lambda captures this iteration's number.
          int seqNumToFind = seqNum;
          ContentProvidedData previousResponse = m_responses.Find( x => x.SequenceNumber == seqNumToFind );
          if( null == previousResponse )
          {
            return false;
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Logs and keeps the exception; it feeds HasNotificationErrors and NotificationErrors, not
    /// HasError.
    /// </summary>
    public void AddNotificationError( Exception ex )
    {
      s_logger.LogErrorFormat( ex, "Error notifying listener on AsyncContentRequestStatus." );
      m_notificationErrors.Add( ex );
    }

    public override string ToString()
    {
      return
          string.Format(
              "AsyncRequestStatus: request={0}, IsComplete={1}, IsSuccessful={2}, LastUpdate={3}, PercentComplete={4}, Bytes Retrieved={5}, Bytes Total={6}",
              m_requestData,
              IsComplete,
              IsSuccessful,
              LastUpdate,
              PercentComplete,
              BytesRetrieved,
              BytesTotal );
    }
  }
}
