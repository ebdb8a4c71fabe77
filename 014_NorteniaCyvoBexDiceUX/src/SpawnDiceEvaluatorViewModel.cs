/*
 * Configures the base evaluator view model for spawning dice. Only specific face values are
 * selectable, and the how-many texts are replaced with spawn-specific wording. SetInitialState
 * preselects the die's highest face. GetEvalutor derives the selector without a limit and passes
 * HowMany to the SpawnDiceEvaluator as a separate argument.
 */
using System;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.CyvoBex.DiceUX.Properties;

namespace Nortenia.CyvoBex.DiceUX
{
    using Properties;
    public class SpawnDiceEvaluatorViewModel
        : DiceEvaluatorViewModel
    {
        public SpawnDiceEvaluatorViewModel()
            : base( "Spawn",
                    ApplicableDiceValuesEnum.SpecificValues,
                    true,
                    new UXMetaData( Resources.str_DieFunctorSpawn_Name,
                                    Resources.str_DieFunctorSpawn_ToolTip,
                                    Resources.img_SpawnDie_16x16,
                                    Resources.img_SpawnDie_32x32 ) )
        {
            HowManyDiceCaption = Resources.str_SpawnHowManyCaption;
            HowManyDiceToolTip = Resources.str_SpawnHowManyToolTip;
            HowManyDiceNoLimitText = Resources.str_SpawnHowManyNoLimitValue;

            // Starts with no initial how-many value, matching the base default.
            HowManyDiceInitialValue = null;
        }

        public override void SetInitialState( Die die )
        {
            base.SetInitialState( die );
            // Runs after the base has set the die. For a six-sided die this selects {6}, stored as
            // "6".
            SelectedValuesAsInts = new[] { die.SidesCount };
        }

        public bool Equals( SpawnDiceEvaluatorViewModel other )
        {
            return base.Equals( other );
        }

        public override bool Equals( object obj )
        {
            if( null == obj )
                return false;
            if( ReferenceEquals( this, obj ) )
                return true;
            return Equals( obj as SpawnDiceEvaluatorViewModel );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override IDiceEvaluator GetEvalutor()
        {
            // The limit is left out of the selector because HowMany goes to the evaluator directly
            // below. An empty selection still throws.
            IDiceSelector diceSelector = DeriveDiceSelector( false );
            int? howMany = HowMany;
            return new SpawnDiceEvaluator( diceSelector, howMany, true );
        }
    }
}
