/*
 * View model for the sum evaluator, applied to all dice values, with its display name, tooltip and
 * icons taken from resources; each GetEvalutor call returns a new SumDiceEvaluator.
 */
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.DiceUX.Properties;

namespace Nortenia.CyvoBex.DiceUX
{
  using Properties;
  public class SumDiceEvaluatorViewModel
    : DiceEvaluatorViewModel
  {
    public SumDiceEvaluatorViewModel() : base("Sum", Nortenia.CyvoBex.Dice.Selectors.ApplicableDiceValuesEnum.All, false, new UXMetaData(Resources.str_DieEval_Sum_Name, Resources.str_DieEval_Sum_ToolTip, Resources.img_Sum_16x16, Resources.img_Sum_32x32))
    {
    }
    
    /// <summary>
    /// The type holds no state of its own, so any non-null instance equals any other, and the
    /// constant hash of 0 stays consistent with that.
    /// </summary>
    public bool Equals(SumDiceEvaluatorViewModel other)
    {
      return other != null;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      // The exact type check makes a subclass instance compare unequal.
      if (obj.GetType() != typeof (SumDiceEvaluatorViewModel)) return false;
      return Equals((SumDiceEvaluatorViewModel) obj);
    }

    public override int GetHashCode()
    {
      // No unique items to compare
      return 0;
    }

    public override IDiceEvaluator GetEvalutor()
    {
      return new SumDiceEvaluator();
    }
  }
}
