using System;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Messaging
{
  /// <summary>
  /// Holds actions whose target domain object is not yet available, and runs each callback once the
  /// retriever can supply the object.
  /// </summary>
  public interface IPendingActionQueue
  {
    /// <summary>
    /// Enqueue a request to get an Action, specifically a NetworkDataMessageAction.
    /// 
    /// When the Action is finally retrieved it will fire the Area with
    /// the NetworkDataMessage included.
    /// </summary>
    /// <param name="onAvailable">Callback to trigger when the domain object is available.</param>
    /// <param name="targetDesc">The domain object type.</param>
    /// <param name="targetId">The unique identifier of the domain object.</param>
    /// <param name="retriever">Lambda that returns the object being actioned on.</param>
    void EnqueueActionFor( Action<IDomainObject> onAvailable, string targetDesc, string targetId, Func<string, IDomainObject> retriever );

    /// <summary>
    /// Gets the queue length.
    /// </summary>
    /// <value>The queue length.</value>
    int QueueLength { get; }

    /// <summary>
    /// Provides access to the enqueued jobs.
    /// </summary>
    /// <value>The Jobs.</value>
    PendingActionQueue.Job this[ int index ] { get; }

    /// <summary>
    /// Resets everything. Removes whole queue immediately.
    /// </summary>
    void Clear();
  }
}
