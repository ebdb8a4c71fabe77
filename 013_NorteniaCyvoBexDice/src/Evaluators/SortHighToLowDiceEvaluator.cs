/*
 * Sorts each pool's die results from the highest value to the lowest. It passes a shared comparer
 * to the sort base class, which applies it at die-level-group precedence and skips sorting when
 * the comparer is null.
 */
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Resources;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
    /// <summary>
    /// A evaluator that sorts the die results so high to low.
    /// </summary>    
    [ObfuscationSafeName( "SortHighToLow" )]
    public class SortHighToLowDiceEvaluator
      : SortDiceEvaluator
    {
        public const string EvaluatorName = "Sort High-to-Low";

        public SortHighToLowDiceEvaluator()
          : base( EvaluatorName, DieResult.SortByValueHighToLow )
        {
        }

        public override IDiceEvaluator Copy()
        {
            // The class holds no state of its own, so a new instance serves as a copy.
            return new SortHighToLowDiceEvaluator();
        }

        public static readonly string _GrammarString = ">";
    }
}
