using System;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// Converts in both directions between domain objects and their storage form; the two directions
  /// should round-trip.
  /// </summary>
  public interface IDomainObjectConverter<DomainObjT, DataObjT>
    where DomainObjT : class
    where DataObjT : class
  {
    DomainObjT FromData( DataObjT dataObj );

    DataObjT ToData( DomainObjT domainObj );
  }

  /// <summary>
  /// Converts a <see cref="IDomainObjectConverter{DomainObjT,DataObjT}"/>.
  /// 
  /// This is used in situations wheer the id for the object is not being stored in the data object.
  /// It is assumed that the id for the object will be reficiated by outside sources (a  directory server or perhaps database).
  /// </summary>
  /// <typeparam name="DomainObjT">The type of the domain object.</typeparam>
  /// <typeparam name="DataObjT">The type fo the data object.</typeparam>
  public interface IExternalIdentityDomainObjectConverter<DomainObjT, DataObjT>
    : IDomainObjectConverter<DomainObjT, DataObjT>
    where DomainObjT : class
    where DataObjT : class
  {
    /// <summary>
    /// The id is supplied separately because the data object does not store it, so the caller must
    /// pass the externally held id.
    /// </summary>
    DomainObjT FromData(DataObjT data, Guid id);
  }

}
