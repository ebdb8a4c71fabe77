/*
 * Defines the view model for counting successes. It passes the "CountSuccesses" id, all dice
 * values as applicable, and its localized name, tooltip and counting icons to the base view model.
 * It turns the user's selected values into a CountSuccessesDiceEvaluator, and refuses when none
 * are chosen.
 */
namespace Nortenia.CyvoBex.DiceUX
{
  using System;
  using Commons.Lang;
  using Commons.Util;
  using Dice;
  using Dice.Evaluators;
  using Dice.Selectors;
  using Properties;

  public class CountSuccessesDiceEvaluatorViewModel : DiceEvaluatorViewModel
  {
    public CountSuccessesDiceEvaluatorViewModel() :
      base( "CountSuccesses",
            ApplicableDiceValuesEnum.ALL,
            false,
            new UXMetaData(Resources.str_DieEval_CountSuccesses_Name,
                           Resources.str_DieEval_CountSuccesses_ToolTip,
                           Resources.img_Counting_16x16,
                           Resources.img_Counting_32x32))
    {
    }

    #region Equals and GetHashCode implementation
    public bool Equals( CountSuccessesDiceEvaluatorViewModel other )
    {
      // Equality is whatever the base view model defines, since this subclass adds no state of its
      // own.
      return base.Equals( (DiceEvaluatorViewModel) other );
    }

    public override bool Equals( Object obj )
    {
      if( ReferenceEquals( null, obj ) )
      {
        return false;
      }
      if( ReferenceEquals( this, obj ) )
      {
        return true;
      }
      return Equals( obj as CountSuccessesDiceEvaluatorViewModel );
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
    #endregion

    public override IDiceEvaluator GetEvalutor()
    {
      // Throws InvalidStateException when SelectedValues is null or empty, so no evaluator is
      // built without success values.
      Validate();
      return new CountSuccessesDiceEvaluator( SelectedValuesAsInts );
    }

    private void Validate()
    {
      if( ArrayUtility.IsNullOrEmpty( SelectedValues ) )
      {
        throw new InvalidStateException( "No success values selected." );
      }
    }
  }
}
