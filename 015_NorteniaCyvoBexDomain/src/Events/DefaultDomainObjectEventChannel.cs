/*
 * Raises domain-object notifications in process: each notification is a public event paired with a
 * Fire method that wraps its arguments in the matching event-args type and passes them to
 * EventUtility along with the caller's sender. Producers call the Fire methods and consumers
 * attach to the events. The channel keeps no state beyond the subscriber lists. It is the
 * implementation that DomainObjectEventChannel installs by default.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain.Events
{
    public class DefaultDomainObjectEventChannel : IDomainObjectEventChannel
    {
        public event EventHandler<DomainObjectRetrievalEventArgs> DomainObjectRetrieved;

        public void FireDomainObjectRetrieved(object sender, IDomainObject domainObject)
        {
            EventUtility.FireEvent(DomainObjectRetrieved, sender, new DomainObjectRetrievalEventArgs(domainObject));
        }

        public event EventHandler<DomainObjectRetrievalErrorEventArgs> DomainObjectRetrievalError;

        /// <summary>
        /// The error notification carries a DomainObjectRef and ErrorInfo rather than an
        /// IDomainObject, so subscribers get only the reference that was asked for.
        /// </summary>
        public void FireDomainObjectRetrievalError(object sender, DomainObjectRef objectRef, ErrorInfo errorInfo)
        {
            EventUtility.FireEvent(DomainObjectRetrievalError, sender,
                                   new DomainObjectRetrievalErrorEventArgs(objectRef, errorInfo));
        }

        public event EventHandler<DomainObjectOwnershipEventArgs> DomainObjectOwnershipChanged;

        public void FireDomainObjectOwnershipChanged(object sender, IDomainObject domainObject, string previousOwnerId)
        {
            EventUtility.FireEvent(DomainObjectOwnershipChanged, sender,
                                   new DomainObjectOwnershipEventArgs(domainObject, previousOwnerId));
        }

        public event EventHandler<ObjectEventArgs<IDomainObject>> DomainObjectChanged;

        public void FireDomainObjectChanged(object sender, IDomainObject revisedObject)
        {
            // Unlike the other notifications, this one has no dedicated args type:
            // FireEventWithObject wraps the revised object in a generic ObjectEventArgs.
            EventUtility.FireEventWithObject(DomainObjectChanged, sender, revisedObject);
        }

        public event EventHandler<DomainObjectRefEventArgs> DomainObjectNameChanged;

        public void FireDomainObjectNameChanged(object sender, DomainObjectRef domainObjectRef)
        {
            EventUtility.FireEvent(DomainObjectNameChanged, sender, new DomainObjectRefEventArgs(domainObjectRef));
        }
    }
}
