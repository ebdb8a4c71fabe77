/*
 * Rerolls each die the selector picks. The die's own contribution is set to zero, and a fresh roll
 * of the same die is attached as its spawn. A spawn that matches again is rerolled in turn. The
 * constructors build the selector from properties or a list of face values, or take one directly.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.CyvoBex.Dice.Selectors;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
    /// <summary>
    /// A evaluator that rerolls dice.
    /// </summary>
    [ObfuscationSafeName( "reroll" )]
    public class RerollDiceEvaluator
      : BaseTransformDiceEvaluator
    {
        public RerollDiceEvaluator( IDiceSelector selector )
          : base( "reroll",
                  selector,
                  ( dieResult ) => Reroll( dieResult, selector ),
                  null )
        {
        }

        public RerollDiceEvaluator( StringDictionary props )
          : this( GetSelector( props ) )
        {
        }

        public RerollDiceEvaluator( params int[] rerollValues )
          : this( new List<int>( rerollValues ) )
        {
        }

        public RerollDiceEvaluator( List<int> rerollValues )
          : this( new SelectDiceMatchingValue( rerollValues ) )
        {
        }

        private static void Reroll( DieResult dieResult, IDiceSelector selector )
        {
            // Zeroing keeps the discarded roll in the result for display, while a sum counts only
            // its spawn.
            dieResult.Contribution = 0;
            var spawnedDieResult = dieResult.Die.Roll();
            dieResult.AddSpawn( spawnedDieResult );
            if ( selector.Matches( spawnedDieResult ) )
            {
                // Chains the reroll. For example, a 1 rerolled to another 1 is itself zeroed and
                // gets its own spawn.
                Reroll( spawnedDieResult, selector );
            }
        }

        public override IDiceEvaluator Copy()
        {
            return new RerollDiceEvaluator( DiceSelector.Copy() );
        }

        protected override void AddEvaluatorSpecificProperties( StringDictionary props )
        {
        }
    }
}
