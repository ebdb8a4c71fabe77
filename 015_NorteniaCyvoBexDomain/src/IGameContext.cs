using System;

namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// The state of a game shared by its participants (implemented by GameContext).
  /// </summary>
  public interface IGameContext : IDomainObjectSet
  {
    event EventHandler ContextChanged;
    event EventHandler UIThemeChanged;

    string UIThemeId { get; set; }
    /// <summary>
    /// The name of the IRulesOfEngagement in force; see RulesOfEngagement.FromString.
    /// </summary>
    string RulesOfEngagement { get; set; }

    IGameContext Copy();
    void SyncContext( IGameContext other );
  }
}
