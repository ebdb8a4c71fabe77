using System;
using Nortenia.Commons.Value;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// Saves watched objects once they are marked dirty and raises SavedDomainObject after each save.
  /// </summary>
  public interface IAutoSaveWorker<T>
    : IDomainObjectWatcher<T>
    where T : class, IDomainObject
  {
    /// <summary>
    /// The event fired when the <see cref="IDomainObject"/> has been saved.
    /// </summary>
    event EventHandler<ObjectEventArgs<T>> SavedDomainObject;

    /// <summary>
    /// Stop watching the progress of all DomainObjects being watched.
    /// </summary>
    void Stop();

    /// <summary>
    /// Marks the <see cref="IDomainObject"/> as dirty (thus requiring a save)
    /// </summary>
    /// <param name="changedObj">
    /// The object that should be marked as dirty.
    /// </param>
    void MarkAsDirty( T changedObj );
  }
}
