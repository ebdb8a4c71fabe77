/*
 * Declares the lookup and change operations of a set of domain objects. Because it extends
 * IDomainObject, a set is itself a domain object. RemoveDomainObject works from a DomainObjectRef
 * rather than the object.
 */
using System;
using System.Collections.Generic;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain.Events;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// A set of domain objects keyed by id (implemented by DomainObjectSet).
  /// </summary>
  public interface IDomainObjectSet : IDomainObject
  {
    event EventHandler<DomainObjectEventArgs> DomainObjectAdded;
    event EventHandler<DomainObjectEventArgs> DomainObjectRemoved;

    IEnumerable<IDomainObject> DomainObjects { get; }
    bool AddDomainObject( IDomainObject obj );
    void RemoveDomainObject( DomainObjectRef objectRef );
    bool Contains( IDomainObject obj );
    IDomainObject FindDomainObjectById( string id );
    /// <summary>
    /// The constraint limits T to reference types that are domain objects.
    /// </summary>
    T FindDomainObjectById<T>( string id ) where T : class, IDomainObject;
    IDomainObject FindDomainObjectByRef( DomainObjectRef objectRef );
    IEnumerable<T> FindObjects<T>();
  }
}
