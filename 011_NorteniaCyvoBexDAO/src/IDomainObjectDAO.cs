using System;
using System.Data;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// An iterface into a DAO that handles a particular type
  /// of domain object.
  /// 
  /// This provides an abstraction over various DAO types.
  /// </summary>
  /// <typeparam name="DomainObjT">The type of domain object to fetch.</typeparam>
  public interface IDomainObjectDAO<DomainObjT>
    where DomainObjT : class, INamed, IUniquelyIdentified
  {
    /// <summary>
    /// Each operation has an overload taking a connection, so several calls can share one
    /// connection; without it the DAO supplies its own.
    /// </summary>
    DomainObjT FindById( Guid id );
    DomainObjT FindById( IDbConnection conn, Guid id );
    DomainObjT[] FindByGameId( Guid gameId );
    DomainObjT[] FindByGameSystemId( Guid gameSystemId );
    /// <summary>
    /// An object is saved under either a game or a game system, and is found again by that same
    /// owner id.
    /// </summary>
    void SaveWithGame( Guid gameId, DomainObjT obj );
    void SaveWithGame( IDbConnection conn, Guid gameId, DomainObjT obj );
    void Delete( Guid objectId );
    void SaveWithGameSystem( Guid gameSystemId, DomainObjT obj );
    void SaveWithGameSystem( IDbConnection conn, Guid gameSystemId, DomainObjT obj );
  }
}
