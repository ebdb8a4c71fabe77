/*
 * Configures the base evaluator view model for keeping dice. It sets type id "Keep", enables
 * highest, lowest and specific-value selections, and turns the selection-limit requirement on.
 * GetEvalutor derives a selector from the chosen values and HowMany and wraps it in a
 * KeepDiceEvaluator, so it throws when nothing is selected. Equality and hashing defer to the base
 * class.
 */
using System;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.CyvoBex.DiceUX.Properties;

namespace Nortenia.CyvoBex.DiceUX
{
    using Properties;
    public class KeepDiceEvaluatorViewModel
        : DiceEvaluatorViewModel
    {
        public KeepDiceEvaluatorViewModel()
            : base( "Keep",
                    ApplicableDiceValuesEnum.LowestOne | ApplicableDiceValuesEnum.HighestOne | ApplicableDiceValuesEnum.SpecificValues,
                    true,
                    new UXMetaData( Resources.str_DieFunctorKeep_Name,
                                    Resources.str_DieFunctorKeep_ToolTip,
                                    Resources.img_SelectDie_16x16,
                                    Resources.img_SelectDie_32x32 ) )
        {
        }

        public bool Equals( KeepDiceEvaluatorViewModel other )
        {
            return base.Equals( other );
        }

        public override bool Equals( object obj )
        {
            if( null == obj )
                return false;
            if( ReferenceEquals( this, obj ) )
                return true;
            // The cast yields null for objects of other types, and the base comparison returns
            // false for null.
            return Equals( obj as KeepDiceEvaluatorViewModel );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IDiceEvaluator GetEvalutor()
        {
            IDiceSelector diceSelector = DeriveDiceSelector();
            return new KeepDiceEvaluator( diceSelector );
        }
    }
}
