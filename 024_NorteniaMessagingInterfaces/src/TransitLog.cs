/*
 * Keeps a time-ordered record of delivery actions for one message, each entry stamped with local
 * time, step name and action. RecordAction appends under a lock on the list, and every reader
 * takes the same lock, so one thread can record while another reads. Derived views report how long
 * it has been since the last entry and how many requeues happened at the latest step.
 */
using System;
using System.Collections.Generic;
namespace Nortenia.MessagingInterfaces
{
  public class TransitLog
  {
    public enum DeliveryActionEnum
    {
      Created,
      Enqueue,
      Dequeue,
      Requeue,
      Abandon,
      Dispatch,
      Received
    }

    /// <summary>
    /// Immutable once built; the timestamp comes from DateTime.Now in the constructor, so equal
    /// entries need the same tick, step name and action.
    /// </summary>
    public class Entry
    {
      private readonly DateTime m_transitionDateTime;
      private readonly string m_stepName;
      private readonly DeliveryActionEnum m_action;

      public Entry( string stepName, DeliveryActionEnum action )
      {
        m_stepName = stepName;
        m_action = action;
        m_transitionDateTime = DateTime.Now;
      }

      public override string ToString()
      {
        return string.Format( "{0}, {1}, {2}", m_transitionDateTime, m_action, m_stepName );
      }

      public string StepName
      {
        get { return m_stepName; }
      }

      public DateTime TransitionDateTime
      {
        get { return m_transitionDateTime; }
      }

      public DeliveryActionEnum Action
      {
        get { return m_action; }
      }

      public bool Equals( Entry other )
      {
        if( ReferenceEquals( null, other ) )
        {
          return false;
        }
        else if( ReferenceEquals( this, other ) )
        {
          return true;
        }
        else
        {
          return other.m_transitionDateTime.Equals( m_transitionDateTime ) && Equals( other.m_stepName, m_stepName ) &&
                 Equals( other.m_action, m_action );
        }
      }

      public override bool Equals( object obj )
      {
        if( ReferenceEquals( null, obj ) )
        {
          return false;
        }
        else if( ReferenceEquals( this, obj ) )
        {
          return true;
        }
        else if( obj.GetType() != typeof( Entry ) )
        {
          return false;
        }
        else
        {
          return Equals( (Entry)obj );
        }
      }

      public override int GetHashCode()
      {
        int result = m_transitionDateTime.GetHashCode();
        result = ( result * 397 ) ^ m_stepName.GetHashCode();
        result = ( result * 397 ) ^ m_action.GetHashCode();
        return result;
      }
    }

    /// <summary>
    /// Readers and RecordAction lock this list.
    /// </summary>
    private readonly LinkedList<Entry> m_list = new LinkedList<Entry>();

    public Entry RecordAction( DeliveryActionEnum action, string stepName )
    {
      // The entry is built, and so timestamped, before the lock is taken; it is returned so
      // callers such as Message can read its time.
      var entry = new Entry( stepName, action );
      lock( m_list )
      {
        m_list.AddLast( entry );
      }
      return entry;
    }

    public int RetriesInCurrentState
    {
      get
      {
        lock( m_list )
        {
          // With fewer than two entries the result is 0, even when the single entry is a Requeue.
          if( m_list.Count < 2 )
          {
            return 0;
          }
          else
          {
            int count = 0;
            var lastNode = m_list.Last;
            string currentStepName = lastNode.Value.StepName;
            // Counts Requeue entries in the trailing run that shares the last entry's step name.
            // Example: Enqueue B, Enqueue A, Requeue A, Requeue A gives 1 for the last entry, 1
            // more for the previous Requeue A, nothing for Enqueue A, and B stops the walk, so the
            // result is 2.
            if( lastNode.Value.Action == DeliveryActionEnum.Requeue )
            {
              count++;
            }
            while( null != lastNode.Previous )
            {
              var previous = lastNode.Previous.Value;
              // An entry with any action keeps the walk going while its step name matches; only a
              // different step name stops it.
              if( currentStepName == previous.StepName )
              {
                if( previous.Action == DeliveryActionEnum.Requeue )
                {
                  count++;
                }
              }
              else
              {
                break;
              }
              lastNode = lastNode.Previous;
            }
            return count;
          }
        }
      }
    }

    public Entry First
    {
      get
      {
        lock( m_list )
        {
          // Requires at least one entry: on an empty list First is null and reading Value throws.
          return m_list.First.Value;
        }
      }
    }

    public Entry Last
    {
      get
      {
        lock( m_list )
        {
          // Same precondition as First: the list must hold at least one entry.
          return m_list.Last.Value;
        }
      }
    }

    public int Count
    {
      get
      {
        lock( m_list )
        {
          return m_list.Count;
        }
      }
    }

    public List<Entry> EntriesAsList
    {
      get
      {
        lock( m_list )
        {
          // Returns a copy made under the lock, so callers can enumerate it while new actions are
          // recorded.
          return new List<Entry>( m_list );
        }
      }
    }

    /// <summary>
    /// Get the time since the last entry in log.
    /// </summary>
    public TimeSpan TimeInCurrentState
    {
      get
      {
        lock( m_list )
        {
          if( 0 == m_list.Count )
          {
            // An empty log reports zero instead of a span measured from an absent entry.
            return TimeSpan.Zero;
          }
          else
          {
            // Measured with DateTime.Now, matching the local-time stamps the entries carry.
            return DateTime.Now - m_list.Last.Value.TransitionDateTime;
          }
        }
      }
    }
  }
}
