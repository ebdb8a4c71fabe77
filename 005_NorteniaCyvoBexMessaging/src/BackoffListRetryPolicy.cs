namespace Nortenia.CyvoBex.Messaging
{
  /// <summary>
  /// Policy that allows a certain number of retries. If the number of retries is exceeded, a different behaviour is requested.
  /// The time taken to retry is defined by backoffLists.
  /// </summary>
  public class BackoffListRetryPolicy : IRetryPolicy
  {
    /// <summary>
    /// The times to wait between retries in seconds.
    /// </summary>
    private readonly int[] m_backoffList;
    /// <summary>
    /// The number of retries that has been required.
    /// </summary>
    private int m_retries = 0;

    /// <summary>
    /// Constructs a BackoffListRetryPolicy with the specified backoff.
    /// </summary>
    /// <param name="backoffList"></param>
    public BackoffListRetryPolicy( int[] backoffList )
    {
      m_backoffList = backoffList;
    }

    /// <summary>
    /// Determines if there has been too many retries.
    /// </summary>
    /// <returns>true if more retries can occur.</returns>
    public bool ShouldRetry
    {
      get
      {
        // Retries are allowed while fewer have been counted than there are entries, so a list of
        // three delays permits three retries; an empty list never retries.
        return m_retries < m_backoffList.Length;
      }
    }

    /// <summary>
    /// The amount of seconds it will take to backoff to next call.
    /// </summary>
    public int SecondsToWaitBeforeRetry
    {
      get
      {
        // Throws once the list is exhausted, so callers should check ShouldRetry first.
        return m_backoffList[ m_retries ];
      }
    }

    /// <summary>
    /// Sleep until it is time to retry.
    /// </summary>
    public void WaitBeforeRetry()
    {
      int maxIndex = m_backoffList.Length - 1;
      int index;
      // Past the end of the list the last delay is reused without counting, so the retry count
      // never exceeds the list length.
      if( m_retries > maxIndex )
      {
        index = maxIndex;
      }
      else
      {
        // The delay is read at the current count, then the count advances; with {1, 5, 30} the
        // waits are 1, 5, then 30 seconds.
        index = m_retries++;
      }

      int seconds = m_backoffList[ index ];
      // Blocks the calling thread; a delay of 10 sleeps for 10000 milliseconds.
      System.Threading.Thread.Sleep( seconds * 1000 );
    }

    /// <summary>
    /// Reset the retry policy.
    /// </summary>
    public void Reset()
    {
      m_retries = 0;
    }
  }
}
