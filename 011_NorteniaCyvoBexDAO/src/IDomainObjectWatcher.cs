/*
 * Contract for starting to watch one domain object of type T.
 */
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.DAO
{
  public interface IDomainObjectWatcher<T>
    where T : IDomainObject
  {
    void StartWatching( T obj );
  }
}
