namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Works out the initiative score of one combatant; a game system supplies the rule.
  /// </summary>
  public abstract class InitiativeCalculator
  {
    public abstract Score CalcInitiative( CharacterStatus status );
  }
}
