using Nortenia.CommonInterfaces;
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Dice
{
    /// <summary>
    /// A diceroller is a item that when rolled is composed of the an
    /// ordered set of component parts (i.e. multiple <see cref="IDiceRoller"/>
    /// and <see cref="IDiceEvaluator"/>). 
    /// </summary>
    public interface IDiceRoller
      : ICopyable<IDiceRoller>, INamed
    {
      string Label { get; set; }
      /// <summary>
      /// Evaluators applied when the roll is evaluated, in precedence order.
      /// </summary>
      IEnumerable<IDiceEvaluator> Evaluators { get; }
      void AddEvaluator( IDiceEvaluator evaluator );

      int EvaluatorCount { get; }
      bool HasEvaluator( IDiceEvaluator evaluator);
      /// <summary>
      /// Indicates whether a finishing evaluator, such as Sum, is present. Without one, Total stays
      /// unset.
      /// </summary>
      bool HasFinishingEvaluator();

      IEnumerable<Modifier> Modifiers { get; }
      int ModifierCount { get; }
      bool IsModifierTotalSpecified { get; }

      /// <summary>
      /// Writable so the total can be set directly, separately from the Modifiers list.
      /// </summary>
      int ModifierTotal { get; set; }
    }
}
