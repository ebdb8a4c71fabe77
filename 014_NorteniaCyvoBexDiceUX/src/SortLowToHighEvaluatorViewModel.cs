/*
 * Configures the base evaluator view model for sorting dice from low to high. It sets type id
 * "SortLowToHigh", no applicable selection values and no selection limit, so RequiresDiceSelection
 * is false and the which-dice list stays empty. GetEvalutor ignores any selection and always
 * returns a new SortLowToHighDiceEvaluator. Equality and hashing defer to the base class.
 */
using System;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.CyvoBex.DiceUX.Properties;

namespace Nortenia.CyvoBex.DiceUX
{
    using Properties;
    public class SortLowToHighEvaluatorViewModel
        : DiceEvaluatorViewModel
    {
        public SortLowToHighEvaluatorViewModel()
            : base( "SortLowToHigh",
                    ApplicableDiceValuesEnum.None,
                    false,
                    new UXMetaData( Resources.str_DieEval_SortLH_Name,
                                    Resources.str_DieEval_SortLH_ToolTip,
                                    Resources.img_Sort_1_9_16x16,
                                    Resources.img_Sort_1_9_32x32 ) )
        {
        }

        public bool Equals( SortLowToHighEvaluatorViewModel other )
        {
            return base.Equals( other );
        }

        public override bool Equals( object obj )
        {
            if( null == obj )
                return false;
            if( ReferenceEquals( this, obj ) )
                return true;
            return Equals( obj as SortLowToHighEvaluatorViewModel );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IDiceEvaluator GetEvalutor()
        {
            // No selector is derived, so an empty selection never throws here.
            return new SortLowToHighDiceEvaluator();
        }
    }
}
