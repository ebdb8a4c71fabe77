/*
 * Computes a roll's total. For each pool it adds every die's contribution, then all spawned
 * results recursively, then the pool's modifier. The roll-level modifier is added at the end,
 * unless the result is itself a DicePoolResult. The evaluator runs at Finishing precedence, has no
 * properties or selection values, and any two instances compare equal.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;
using Nortenia.Commons.Lang;
using System;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
    /// <summary>
    ///   A evaluator that sums all the results into the result
    /// </summary>
    [Serializable, ObfuscationSafeName( "Sum" )]
    public class SumDiceEvaluator
      : IDiceEvaluator
    {
        public SumDiceEvaluator()
        {
        }

        private SumDiceEvaluator( StringDictionary props )
        {
        }

        #region Implementation of IDiceEvaluator

        public String Name
        {
            get
            {
                return "Sum";
            }
        }

        /// <summary>
        /// Recursion walks whole spawn chains, so nested rerolls and explosions all count. A
        /// rerolled die adds zero, and only its spawns add to the total.
        /// </summary>
        protected virtual int Sum( IEnumerable<DieResult> rolls )
        {
            var total = 0;
            foreach ( var roll in rolls )
            {
                total += roll.Contribution;
                if ( roll.SpawnedResults.HasItems() )
                {
                    total += Sum( roll.SpawnedResults );
                }
            }
            return total;
        }

        public void EvaluateResult( IDiceRollResult result )
        {
            var total = 0;
            foreach ( var poolResult in result.PoolResults )
            {
                var poolTotal = 0;
                foreach ( var dieResult in poolResult.DieResults )
                {
                    // Contributions are already signed, so a negative explosion lowers the total.
                    poolTotal += dieResult.Contribution;
                    if ( dieResult.HasSpawnedResults )
                    {
                        poolTotal += Sum( dieResult.SpawnedResults );
                    }
                }
                poolTotal += poolResult.ModifierTotal;
                total += poolTotal;
            }

            // For results other than pools, the roll modifier is added once after all pool totals.
            // For example, pools of 7 and 5 with a roll modifier of +2 give 14.
            if ( !( result is DicePoolResult ) )
            {
                total += result.ModifierTotal;
            }

            // Overwrites any Total that earlier evaluators set.
            result.Total = total;
        }

        public EvaluatorPrecedence Precedence
        {
            get
            {
                return EvaluatorPrecedence.Finishing;
            }
        }

        public StringDictionary GetProperties()
        {
            return new StringDictionary();
        }

        public string[] ValuesToSelect
        {
            get
            {
                return null;
            }
        }

        public int? CountToSelect
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region Implementation of IDiceRollComponent

        public string GrammarString
        {
            get
            {
                return string.Empty;
            }
        }

        public string LeadingSeparator
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        #region Overrides of Object

        public override bool Equals( object obj )
        {
            if ( ReferenceEquals( this, obj ) )
                return true;
            var selector = obj as SumDiceEvaluator;
            if ( selector == null )
                return false;

            // Any SumDiceEvaluator equals any other, which the constant hash code below matches.
            return true;
        }

        public override int GetHashCode()
        {
            return 0;
        }
        #endregion

        #region Implementation of ICopyable<out IDiceEvaluator>

        public virtual IDiceEvaluator Copy()
        {
            return new SumDiceEvaluator();
        }
        #endregion
    }
}
