/*
 * Computes Body and Stun totals for killing damage. Body is the sum of all die values, depth
 * first, and Stun is Body times a multiplier taken from an extra d6 roll adjusted by the result's
 * modifier total. The extra roll is added as its own dice pool result named "Stun Die" so it
 * appears alongside the original dice.
 */
using System;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  [ObfuscationSafeName("HeroKillingDamage")]
  public class HeroKillingDamageDiceEvaluator : BaseDiceEvaluator
  {
    #region Constants

    public const string EvaluatorName = "HeroKillingDamage";
    private const string Label = "Killing Damage";

    public static readonly string _GrammarString = "HeroKD";

    #endregion

    #region Construtor

    public HeroKillingDamageDiceEvaluator()
      : base(EvaluatorName, EvaluatorPrecedence.Finishing)
    {
      GrammarString = _GrammarString;
    }

    #endregion

    #region IDiceEvaluator Members

    public override IDiceEvaluator Copy()
    {
      return new HeroKillingDamageDiceEvaluator();
    }

    public override void EvaluateResult(IDiceRollResult result)
    {
      //Change result name if the default TotalResult
      if (String.IsNullOrWhiteSpace(result.Name))
      {
        result.Name = Label;
      }
      //Get totals
      int bodyTotal = 0;
      foreach (DieResult dieResult in result.DieResultsDepthFirst)
      {
        bodyTotal += dieResult.Value;
      }
      //Roll the 6 sided die
      DieResult stunDieResult = Die.D6.Roll();
      // For example, stun die 3 with ModifierTotal 0 gives max(1, 3 - 1) = 2; a 1 with
      // ModifierTotal -2 gives max(1, -2) = 1, so the multiplier never falls below 1.
      int stunMultiplier = Math.Max(1, stunDieResult.Value + (result.ModifierTotal - 1));
      int stunTotal = stunMultiplier * bodyTotal;
      // The pool's modifier of ModifierTotal - 1 matches the adjustment used for the multiplier
      // above.
      DicePool stunDicePool = new DicePool(Die.D6)
                                {
                                  Name = "Stun Die",
                                  ModifierTotal = result.ModifierTotal - 1
                                };

      DicePoolResult dicePoolResult = new DicePoolResult(stunDicePool, new[] {stunDieResult});
      result.AddDicePoolResult(dicePoolResult);
      result.AddNamedTotal("Stun", stunTotal);
      result.AddNamedTotal("Body", bodyTotal);
    }

    #endregion
  }
}
