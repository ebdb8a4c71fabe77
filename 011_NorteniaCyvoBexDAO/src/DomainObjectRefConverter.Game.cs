using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;

namespace Nortenia.CyvoBex.DAO
{
  public partial class DomainObjectRefConverter
  {
    /// <summary>
    /// Like <see cref="Resolve(DomainObjectRef, Action{IDomainObject})"/>, but looks in the given
    /// game and its context instead of the current ones; a null game skips those two lookups.
    /// </summary>
    public IDomainObject Resolve(DomainObjectRef objRef, IGame game, Action<IDomainObject> onComplete)
    {
      lock (this)
      {
        var retrievalOrigin = 0;
        IDomainObject obj = Resolve(objRef, onComplete, out retrievalOrigin,
          (x) => ContextBroker.Current.DomainObjectCache.FindDomainObjectByRef(x),
          (x) => null == game ? null : game.Context.FindDomainObjectByRef(x),
          (x) => null == game ? null : game.FindDomainObjectByRef(x),
          (x) => m_dao.Find<IDomainObject>(x, onComplete));
        if (3 == retrievalOrigin && ContentStatusEnum.Failed != obj.RetrievalStatus)
        {
          ContextBroker.Current.DomainObjectCache.AddDomainObject(obj);
        }
        return obj;
      }
    }
  }
}
