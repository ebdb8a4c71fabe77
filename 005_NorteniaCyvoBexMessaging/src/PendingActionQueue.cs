/*
 * Holds actions that wait for a domain object, matched by id, and runs them when
 * DomainObjectEventChannel reports that object as retrieved. EnqueueActionFor adds a Queued job.
 * DomainObjectRetrieved runs every job whose TargetId matches and removes the ones that succeed. A
 * failing job goes back to Queued with its FailureCount raised, so it runs again the next time the
 * same id is retrieved. The static constructor creates the shared Instance, so that queue
 * subscribes to the channel when the type is first used.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Messaging
{
  public class PendingActionQueue : IPendingActionQueue
  {
    private static readonly LogHelper s_logger = new LogHelper("Nortenia.CyvoBex.Messaging.PendingActionQueue");

    public class Job
    {
      public Action<IDomainObject> OnAvailable { get; set; } // Action to run when object available
      public string TargetId { get; set; } // Domain object id sought

      public Action<string> Retriever { get; set; }  // id -> Start async retrieval of target object

      public StatusEnum Status { get; set; }
      public int FailureCount { get; set; } // Number of times failed to retrieve and subscriber notified
    }

    public enum StatusEnum
    {
      Queued, // Waiting to find domain object
      Retrieving, // Attempting to retrieve domain object
      Executing, // In the act of running task now that domain object has arrived.
      Finished // Action completed
    }

    /// <summary>
    /// Jobs are kept in enqueue order; the indexer and QueueLength read this list.
    /// </summary>
    private readonly List<Job> m_jobs = new List<Job>();

    public static IPendingActionQueue Instance { get; set; }

    static PendingActionQueue()
    {
      Instance = new PendingActionQueue();
    }

    public PendingActionQueue()
    {
      // The subscription lasts for the life of the channel; Clear does not remove it.
      DomainObjectEventChannel.Instance.DomainObjectRetrieved += DomainObjectRetrieved;
    }

    private void DomainObjectRetrieved( object sender, DomainObjectRetrievalEventArgs e )
    {
      // FindAll returns a new list, so removing jobs from m_jobs inside the loop does not disturb
      // the enumeration. For two jobs on "obj1" and one on "obj2", retrieving "obj1" runs both
      // "obj1" jobs in enqueue order.
      var jobs = m_jobs.FindAll( x => (x.TargetId == e.DomainObject.Id) );
      foreach( var job in jobs )
      {
        try
        {
          job.Status = StatusEnum.Executing;
          s_logger.LogDebugFormat( "Found pending action for domain object {0}.", e.DomainObject );
          job.OnAvailable( e.DomainObject );
          s_logger.LogDebugFormat( "Ran pending action for domain object {0}.", e.DomainObject );
          // The job is removed only after OnAvailable returns; if it throws, the job stays queued.
          m_jobs.Remove( job );
          job.Status = StatusEnum.Finished;
        }
        catch( Exception ex )
        {
          job.FailureCount++;
          // A failed job is not retried on its own; it waits for the next retrieval event for the
          // same id.
          job.Status = StatusEnum.Queued;
          s_logger.LogErrorFormat( ex, "Failed executing pending action for domain object {0}.", e.DomainObject );
        }
      }
    }

    public void Clear()
    {
      // Pending jobs are dropped without being run.
      m_jobs.Clear();
    }

    public void EnqueueActionFor( Action<IDomainObject> onAvailable, string targetDesc, string targetId, Func<string, IDomainObject> retriever )
    {
      // targetDesc is used only in the log line.
      m_jobs.Add( new Job { OnAvailable = onAvailable, TargetId = targetId, Status = StatusEnum.Queued } );
      s_logger.LogDebugFormat( "Queued pending action for domain object: {0} - {1}.  Waiting for domain object to arrive.",
                             targetDesc, targetId );
    }

    public Job this[int index]
    {
      get { return m_jobs[index]; }
    }

    public int QueueLength
    {
      get { return m_jobs.Count; }
    }
  }
}
