using System.Collections.Specialized;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Dice.Selectors;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  /// <summary>
  /// This is the Keep dice evaluator. It will examine all
  /// the results and any that were not selected will have their contribution,
  /// and that of the results they spawned, set to 0.
  /// </summary>
  [ObfuscationSafeName("keep")]
  public class KeepDiceEvaluator : BaseTransformDiceEvaluator
  {
    /// <summary>
    /// Construct a new KeepDiceEvaluator. All dice
    /// with values in the specified list of choices
    /// are keep.
    /// </summary>
    /// <param name="selector">the Dice selector to specify the dice to keep.</param>
    public KeepDiceEvaluator(IDiceSelector selector) : 
      base("keep", selector, null, dieResult => SetContributionOfResultAndChildren(dieResult, 0))
    {
    }

    /// <summary>
    /// Extension constructor for a StringDictionary list of properties.
    /// Use to create an evaluator from a list of key value pairs, such as
    /// coming from an XML or text file.
    /// </summary>
    public KeepDiceEvaluator(StringDictionary props) : this(GetSelector(props))
    {
    }

    #region IDiceEvaluator Members

    #region Copy support

    /// <summary>
    /// Return a copy of this die.
    /// </summary>
    /// <returns>Return a copy of this die.</returns>
    public override IDiceEvaluator Copy()
    {
      return new KeepDiceEvaluator(DiceSelector.Copy());
    }

    #endregion

    protected override void AddEvaluatorSpecificProperties(StringDictionary props)
    {
    }

    #endregion
  }
}
