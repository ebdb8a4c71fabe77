/*
 * Typed variant built from a T, which GetDomainObjectTypeSpecific hands back by casting the stored
 * object with as.
 */
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain.Events
{
    public class DomainObjectEventArgs<T> : DomainObjectEventArgs where T : class, IDomainObject
    {
        public DomainObjectEventArgs(T obj)
            : base(obj)
        {
        }

        public T GetDomainObjectTypeSpecific()
        {
            return DomainObject as T;
        }
    }
}
