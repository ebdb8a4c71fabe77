namespace Nortenia.CyvoBex.Domain.Rulesets
{
  /// <summary>
  /// A set of game rules, read from XML by RulesetManager and cached by its Id.
  /// </summary>
  public class Ruleset
  {
    public string Id { get; set; }
  }
}
