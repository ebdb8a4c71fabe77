/*
 * Counts events in consecutive windows of fixed length, with one Bucket covering one window. When
 * a count is read or incremented at a time outside the current window, BucketExpired is raised
 * with the old bucket and a new window starts at that moment. The time source can be injected, and
 * one lock covers every bucket check and count.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;

namespace Nortenia.Commons.Util
{
  public class IntervalBasedCounter
  {
    private readonly ITimeProvider m_timeProvider;
    private readonly TimeSpan m_interval;
    
    private Bucket m_currentBucket;
    
    public event EventHandler<ObjectEventArgs<Bucket>> BucketExpired;

    public class Bucket
    {
      private readonly DateTime m_start;
      private readonly DateTime m_end;
      private int m_count;

      public Bucket( DateTime start, TimeSpan timeSpan )
      {
        m_start = start;
        m_end = start.Add( timeSpan );        
        m_count = 0;
      }
      
      public bool IsTimeWithin( DateTime dateTime )
      {
        // Both ends are inclusive, and a time earlier than the start also counts as outside.
        return dateTime.CompareTo( m_start ) != -1 &&
          dateTime.CompareTo( m_end ) != 1;
      }
      
      public int Increment()
      {
        return ++m_count;
      }
      
      public int Count
      {
        get
        {
          return m_count;
        }
      }
    }
    
    public IntervalBasedCounter( TimeSpan interval ) : this( new SystemClockTimeProvider(), interval ) {}
    private readonly object m_countLock = new object();
    public IntervalBasedCounter( ITimeProvider timeProvider, TimeSpan interval )
    {
      m_timeProvider = timeProvider;
      m_interval = interval;
      m_currentBucket = new Bucket( m_timeProvider.Now(), interval );
    }

    public int Increment()
    {
      lock ( m_countLock )
      {
        return CurrentBucket.Increment();
      }
    }

    private Bucket CurrentBucket
    {
      get
      {
        DateTime now = m_timeProvider.Now();
        
        if ( ! m_currentBucket.IsTimeWithin( now )  )
        {
          EventUtility.FireEventWithObject( BucketExpired, this, m_currentBucket );          
          // The new window starts at the current time, not at the old end: with a 10 s interval
          // and a bucket starting at 0, an event at 25 s opens a bucket spanning 25 to 35 s.
          m_currentBucket = new Bucket( now, m_interval );
        }
        
        return m_currentBucket;
      }
    }

    public int CountThisInterval
    {
      get
      {
        lock ( m_countLock )
        {
          return CurrentBucket.Count;
        }
      }
    }
    
    public TimeSpan Interval 
    {
      get
      {
        return m_interval;
      }
    }
}
}
