/*
 * Configures the base evaluator view model for sorting dice from high to low. It sets type id
 * "SortHighToLow", no applicable selection values and no selection limit, so RequiresDiceSelection
 * is false and the which-dice list stays empty. GetEvalutor ignores any selection and always
 * returns a new SortHighToLowDiceEvaluator. Equality and hashing defer to the base class.
 */
using System;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.CyvoBex.DiceUX.Properties;

namespace Nortenia.CyvoBex.DiceUX
{
    using Properties;
    public class SortHighToLowEvaluatorViewModel
        : DiceEvaluatorViewModel
    {
        public SortHighToLowEvaluatorViewModel()
            : base( "SortHighToLow",
                    ApplicableDiceValuesEnum.None,
                    false,
                    new UXMetaData( Resources.str_DieEval_SortHL_Name,
                                    Resources.str_DieEval_SortHL_ToolTip,
                                    Resources.img_Sort_9_1_16x16,
                                    Resources.img_Sort_9_1_32x32 ) )
        {
        }

        public bool Equals( SortHighToLowEvaluatorViewModel other )
        {
            return base.Equals( other );
        }

        public override bool Equals( object obj )
        {
            if( null == obj )
                return false;
            if( ReferenceEquals( this, obj ) )
                return true;
            return Equals( obj as SortHighToLowEvaluatorViewModel );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IDiceEvaluator GetEvalutor()
        {
            // No selector is derived, so an empty selection never throws here.
            return new SortHighToLowDiceEvaluator();
        }
    }
}
