namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Marks an object that carries a combatant's encounter state (see CharacterStatus).
  /// </summary>
  public interface ICombatantManipulator
  {
  }
}
