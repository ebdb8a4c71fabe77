using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Dice.Selectors;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  /// <summary>
  /// This is the drop dice evaluator. It will examine all
  /// the results and any that were selected will have their contribution,
  /// and that of the results they spawned, set to 0.
  ///
  /// Effectively all dice that are not to be applied to the roll are removed.
  /// </summary>
  [ObfuscationSafeName("drop")]
  public class DropDiceEvaluator : BaseTransformDiceEvaluator
  {
    /// <summary>
    /// Construct a new DropDiceEvaluator. All dice
    /// with values in the specified list of choices
    /// are dropped.
    /// </summary>
    /// <param name="selector">list of dice values to drop.</param>
    public DropDiceEvaluator(IDiceSelector selector): 
      base ( "drop", selector, dieResult => SetContributionOfResultAndChildren(dieResult, 0), null)
    {
    }

    /// <summary>
    /// Extension constructor for a StringDictionary list of properties.
    /// Use to create an evaluator from a list of key value pairs, such as
    /// coming from an XML or text file.
    /// </summary>
    public DropDiceEvaluator(StringDictionary props) : this(GetSelector(props))
    {
    }

    public DropDiceEvaluator(params int[] dropValues):this(new List<int>(dropValues))
    {
    }

    public DropDiceEvaluator(List<int> dropValues): 
      this(new SelectDiceMatchingValue(dropValues))
    {
    }

    public override IDiceEvaluator Copy()
    {
      return new DropDiceEvaluator(DiceSelector.Copy());
    }

    protected override void AddEvaluatorSpecificProperties(StringDictionary props)
    {
    }
  }
}
