using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Resources;

namespace Nortenia.CyvoBex.Dice.Evaluators
{    
    /// <summary>
    /// A evaluator that sorts the die results so low to high.
    /// </summary>    
    public class SortLowToHighDiceEvaluator
      : SortDiceEvaluator
    {
        /// <summary>
        /// Display name passed to the base evaluator. Copy builds a new instance, since the
        /// evaluator holds no state.
        /// </summary>
        public const string EvaluatorName = "Sort Low-to-High";

        public SortLowToHighDiceEvaluator()
          : base( EvaluatorName, DieResult.SortByValueLowToHigh )
        {
        }

        public override IDiceEvaluator Copy()
        {
            return new SortLowToHighDiceEvaluator();
        }

        /// <summary>
        /// Grammar token for this sort, the counterpart of "&gt;" for high-to-low.
        /// </summary>
        public static readonly string _GrammarString = "<";
    }
}
