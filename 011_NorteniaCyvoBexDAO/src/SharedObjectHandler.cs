using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;

namespace Nortenia.CyvoBex.DAO
{
  /// <summary>
  /// Keeps the game context in step with objects of type T that other participants share, stop
  /// sharing or remove. Locally initiated share actions need nothing here.
  /// </summary>
  public class SharedObjectHandler<T> : ISharedObjectHandler where T : class, IDomainObject
  {
    private readonly ICyvoBexDAO m_dao;

    public SharedObjectHandler(ICyvoBexDAO dao)
    {
      m_dao = dao;
    }

    public void Shared(DomainObjectRef objectRef, bool isLocallyInitiated)
    {
      if (isLocallyInitiated)
        return;
      // A repeated share updates the instance the context already holds, the one the UI shows.
      m_dao.Find<T>(objectRef, obj =>
      {
        IDomainObject held = ContextBroker.Current.GameContext.FindDomainObjectById(obj.Id);
        if (null != held)
          held.UpdateFrom(obj);
        else
          ContextBroker.Current.GameContext.AddDomainObject(obj);
      });
    }

    public void Unshared(DomainObjectRef objectRef, bool isLocallyInitiated)
    {
      if (isLocallyInitiated)
        return;
      ContextBroker.Current.GameContext.RemoveDomainObject(objectRef);
    }

    public void Removed(DomainObjectRef objectRef, bool isLocallyInitiated)
    {
      ContextBroker.Current.GameContext.RemoveDomainObject(objectRef);
    }

    public void Opened(DomainObjectRef objectRef, bool isLocallyInitiated)
    {
    }

    public void Closed(DomainObjectRef objectRef, bool isLocallyInitiated)
    {
    }
  }
}
