using Nortenia.CyvoBex.Domain.GameRooms;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Publishes the game, its context and the session that the application is working with
  /// (implemented by ContextBroker, reached through ContextBroker.Current).
  /// </summary>
  public interface IContextBroker
  {
    IGame Game { get; set; }
    /// <summary>
    /// Null when there is no game.
    /// </summary>
    IGameContext GameContext { get; }
    IDomainObjectSet DomainObjectCache { get; }
    ISessionContext SessionContext { get; set; }
  }
}
