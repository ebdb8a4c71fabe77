using System;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// Utility class for operations related to <see cref="DomainObjectRef"/>.
  /// </summary>
  public partial class DomainObjectRefConverter
  {
    private readonly ICyvoBexDAO m_dao;
    private readonly LogHelper m_logger = new LogHelper(typeof(DomainObjectRefConverter));

    /// <summary>
    /// Used as the default completion action so resolution never has to check for a null callback.
    /// </summary>
    readonly Action<IDomainObject> DoNothing = e => { };

    public DomainObjectRefConverter(ICyvoBexDAO dao)
    {
      m_dao = dao;
    }

    public static DomainObjectRef FromData(DomainObjectRefData data)
    {
      return new DomainObjectRef(data.Name, data.ObjectType, data.Uri) { Owner = data.Owner };
    }

    public static DomainObjectRefData ToData(DomainObjectRef obj)
    {
      // A reference without an owner is written as owned by the local participant.
      var owner = obj.Owner ?? Participant.LocalParticipant.ParticipantId;
      return new DomainObjectRefData { Name = obj.Name, ObjectType = obj.TypeName, Uri = obj.URI, Owner = owner };
    }

    /// <summary>
    /// Resolves the <see cref="IDomainObject"/> associated with the supplied <paramref name="objRefData"/>.
    /// May make local or remote queries depending on the type of the object that is referenced.
    /// </summary>
    /// <param name="objRefData">Structured info regarding a <see cref="IDomainObject"/> reference that needs resolving.</param>
    /// <returns>
    /// The <see cref="IDomainObject"/> associated with the objRefData.  May be <c>null</c> in certain circumstances.
    /// </returns>
    public IDomainObject Resolve(DomainObjectRefData objRefData)
    {
      var objRef = FromData(objRefData);
      return Resolve(objRef);
    }

    /// <summary>
    /// Resolves the <see cref="IDomainObject"/> associated with the supplied <paramref name="objRef"/>.
    /// May make local or remote queries depending on the type of the object that is referenced.
    /// </summary>
    /// <param name="objRef">Denotes the <see cref="IDomainObject"/> that needs resolving.</param>
    /// <returns>
    /// The <see cref="IDomainObject"/> associated with the objRef.  May be <c>null</c> in certain circumstances.
    /// </returns>
    public IDomainObject Resolve(DomainObjectRef objRef)
    {
      return Resolve(objRef, DoNothing);
    }

    private IDomainObject Resolve(DomainObjectRefData objRefData, IGame game, Action<IDomainObject> onComplete)
    {
      var objRef = FromData(objRefData);
      return Resolve(objRef, game, onComplete);
    }

    /// <summary>
    /// Resolves the <see cref="IDomainObject"/> associated with the supplied <paramref name="objRef"/>.
    /// </summary>
    /// <param name="objRef">The reference to resolve.</param>
    /// <param name="onComplete">The action to perform once operation is completed - may be null in certain circumstances.</param>
    /// <param name="searchIndex">The search index that was used to find the object.</param>
    /// <param name="searches">an number of search functions about to be performed in order to resolve the supplied objRef</param>
    /// <returns>
    /// The <see cref="IDomainObject"/> associated with the supplied <paramref name="objRef"/>.  May be <c>null</c> in certain circumstances.
    /// </returns>
    private IDomainObject Resolve(DomainObjectRef objRef, Action<IDomainObject> onComplete, out int searchIndex, params Func<DomainObjectRef, IDomainObject>[] searches)
    {
      try
      {
        IDomainObject obj = null;
        searchIndex = -1;
        int n = 0;
        // Searches run in order and stop at the first non-null result; searchIndex is that
        // position, or -1 when none matched.
        foreach (var search in searches)
        {
          obj = search(objRef);
          if (null != obj)
          {
            searchIndex = n;
            break;
          }
          n++;
        }
        if (null == obj)
        {
          m_logger.LogErrorFormat("Unable to resolve campaign object reference: {0}.", objRef);
          return null;
        }
        m_logger.LogDebugFormat("Resolved {0}.  Status = {1}.", obj, obj.RetrievalStatus);
        // onComplete runs only on success; when nothing resolves it is not called and null is
        // returned.
        onComplete(obj);
        return obj;
      }
      catch(Exception e)
      {
        m_logger.LogErrorFormat(e, "Error resolving domain object reference: {0}.", objRef);
        // Errors are logged and rethrown, never swallowed.
        throw;
      }
    }

    public IDomainObject Resolve(DomainObjectRef objRef, Action<IDomainObject> onComplete)
    {
      // Locks on this instance so concurrent resolutions do not add the same storage hit to the
      // cache twice.
      lock (this)
      {
        var retrievalOrigin = 0;
        // Lookup order is cache, game context, game, then storage; only storage is given
        // onComplete directly.
        IDomainObject obj = Resolve(objRef, onComplete, out retrievalOrigin,
          (x) => ContextBroker.Current.DomainObjectCache.FindDomainObjectByRef(x),
          (x) => ContextBroker.Current.GameContext.FindDomainObjectByRef(x), 
          (x) => ContextBroker.Current.Game.FindDomainObjectByRef(x), 
          (x) => m_dao.Find<IDomainObject>(x, onComplete));
        // Index 3 is the storage lookup; only objects loaded from storage and not marked failed
        // are added to the cache, so later resolutions hit the cache first.
        if (3 == retrievalOrigin && ContentStatusEnum.Failed != obj.RetrievalStatus)
        {
          ContextBroker.Current.DomainObjectCache.AddDomainObject(obj);
        }
        return obj;
      }
    }

    public IDomainObject Resolve(DomainObjectRefData objRefData, Action<IDomainObject> onComplete)
    {
      var objRef = FromData(objRefData);
      return Resolve(objRef, onComplete);
    }
  }
}
