/*
 * Event arguments for an edited domain object, carrying the object plus its property changes as
 * name/value string pairs; the generic subclass adds typed access to the same object.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain.Events
{
    public class DomainObjectEditedEventArgs<T> : DomainObjectEditedEventArgs where T : class, IDomainObject
    {
        public DomainObjectEditedEventArgs(T obj, IEnumerable<KeyValuePair<string, string>> propertyChanges)
            : base(obj, propertyChanges)
        {
        }

        public T GetDomainObjectTypeSpecific()
        {
            // Since the constructor accepts only T, the as cast returns null only when a null
            // object was passed in.
            return DomainObject as T;
        }
    }

    public class DomainObjectEditedEventArgs : EventArgs
    {
        public DomainObjectEditedEventArgs(IDomainObject domainObject, IEnumerable<KeyValuePair<string, string>> propertyChanges)
        {
            m_domainObject = domainObject;
            // Copies the pairs into a private list so later changes to the caller's sequence do
            // not reach subscribers; a null sequence makes the List constructor throw
            // ArgumentNullException.
            m_propertyChanges = new List<KeyValuePair<string, string>>(propertyChanges);
        }

        public IDomainObject DomainObject
        {
            get { return m_domainObject; }
        }

        public IEnumerable<KeyValuePair<string, string>> PropertyChanges
        {
            get { return m_propertyChanges; }
        }

        private readonly IDomainObject m_domainObject;

        private readonly List<KeyValuePair<string, string>> m_propertyChanges;
    }
}
