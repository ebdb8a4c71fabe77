using System.Collections.Generic;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
    /// <summary>
    /// A evaluator that sorts the die results.
    /// </summary>    
    public abstract class SortDiceEvaluator
      : BaseDiceEvaluator
    {
        /// <summary>
        /// The sorter to use to sort the die results.
        /// </summary>
        private readonly IComparer<DieResult> m_sortComparer;

        /// <summary>
        /// Sorting runs at die-level group precedence, ahead of finishing evaluators such as Sum.
        /// </summary>
        protected SortDiceEvaluator( string name, IComparer<DieResult> sortComparer )
          : base( name, EvaluatorPrecedence.DieLevelGroup )
        {
            m_sortComparer = sortComparer;
        }

        /// <summary>
        /// Sorts the die results inside each pool separately. Results are never moved between
        /// pools.
        /// </summary>
        public override void EvaluateResult( IDiceRollResult result )
        {
            // A null comparer leaves the order as rolled instead of failing.
            if ( null == m_sortComparer )
                return;
            foreach ( var poolResult in result.PoolResults )
            {
                poolResult.SortDieResults( m_sortComparer );
            }
        }
    }
}
