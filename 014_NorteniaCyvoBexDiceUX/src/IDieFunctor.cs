/*
 * Adds an IDiceEvaluator to the name, icons and tooltip of a dice UI element.
 */
using Nortenia.CyvoBex.Dice;


namespace Nortenia.CyvoBex.DiceUX
{
  internal interface IDieFunctor : IDiceRollUXComponent
  {
    IDiceEvaluator Evaluator { get; }
  }
}
