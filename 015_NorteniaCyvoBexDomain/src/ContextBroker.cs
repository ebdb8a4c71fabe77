/*
 * Gives the program one shared broker through the settable static Current; each broker holds a
 * game, a session context and its own domain object cache.
 */
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
  public class ContextBroker: IContextBroker
  {
    public ContextBroker()
    {
    }
    
    private static IContextBroker s_current = new ContextBroker();
    /// <summary>
    /// Each broker builds its own cache, so assigning a new Current also swaps in an empty cache.
    /// </summary>
    private readonly IDomainObjectSet m_domainObjectCache = new DomainObjectSet( "DomainObjectCache", "DomainObjectCache", CyvoBexObjectTypeEnum.DomainObjectSet, "Nortenia.CyvoBex!DomainObjectCache");

    public static IContextBroker Current
    {
      get { return s_current; }
      set { s_current = value; }
    }

    #region Implementation of IContextBroker

    public IGame Game { get; set; }

    public IGameContext GameContext
    {
      get
      {
        // Null until Game is set.
        return  Game == null ? null : Game.Context;
      }
    }

    public IDomainObjectSet DomainObjectCache
    {
      get { return m_domainObjectCache; }
    }

    public ISessionContext SessionContext { get; set; }

    #endregion
  }
}
