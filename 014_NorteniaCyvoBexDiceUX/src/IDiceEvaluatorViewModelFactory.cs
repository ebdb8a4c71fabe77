/*
 * Declares a factory contract that builds a DiceEvaluatorViewModel from a given IDiceEvaluator.
 */
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.DiceUX
{
  public interface IDiceEvaluatorViewModelFactory
  {
    DiceEvaluatorViewModel Create( IDiceEvaluator evaluator );
  }
}
