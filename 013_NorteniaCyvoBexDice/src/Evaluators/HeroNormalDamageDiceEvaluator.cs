using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  /// <summary>
  /// Normal damage: stun is the sum of faces, and body counts 0 for a 1, 2 for a 6 and 1 otherwise.
  /// </summary>
  [ObfuscationSafeName("HeroNormalDamage")]
  public class HeroNormalDamageDiceEvaluator : BaseDiceEvaluator
  {
    #region Constants

    public const string EvaluatorName = "HeroNormalDamage";
    private const string Label = "Normal Damage";

    public static readonly string _GrammarString = "HeroND";

    #endregion

    #region Constructor

    public HeroNormalDamageDiceEvaluator() :
      base(EvaluatorName, EvaluatorPrecedence.Finishing)
    {
      GrammarString = _GrammarString;
    }

    #endregion

    #region IDiceEvaluator Members

    public override IDiceEvaluator Copy()
    {
      return new HeroNormalDamageDiceEvaluator();
    }

    public override void EvaluateResult(IDiceRollResult result)
    {
      //Change result name if the default TotalResult
      if (string.IsNullOrWhiteSpace(result.Name))
      {
        result.Name = Label;
      }

      int numDice = 0;
      int sum = 0;
      int numOnes = 0;
      int numSixes = 0;

      // Uses face values and ignores contribution, so dropped dice still count.
      foreach (DieResult dieResult in result.DieResultsDepthFirst)
      {
        //Count of DieResults
        numDice++;
        //add die result
        sum += dieResult.Value;
        //check to see if dieResult is a 1 or 6
        if (dieResult.Value == 1)
        {
          numOnes++;
        }
        else if (dieResult.Value == 6)
        {
          numSixes++;
        }
      }
      //Stun is sum of all dieResults
      result.AddNamedTotal("Stun", sum);
      //Body is numDice - numOnes + numSixes
      result.AddNamedTotal("Body", (numDice - numOnes + numSixes));
    }

    #endregion
  }
}
