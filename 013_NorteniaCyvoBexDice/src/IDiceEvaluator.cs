using Nortenia.CommonInterfaces;
using System.Collections.Specialized;
using Nortenia.CyvoBex.Dice.Evaluators;

namespace Nortenia.CyvoBex.Dice
{
    /// <summary>
    /// Dice evaluators are responsible for converting raw results of a roll into
    /// sums or other results which is applied to <see cref="IDiceRollResult"/>.
    /// </summary>
    public interface IDiceEvaluator
      : ICopyable<IDiceEvaluator>,
        IDiceRollComponent
    {
        /// <summary>
        /// Display name of the evaluator.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///  Evaluate the results of a dice roll.
        /// </summary>
        /// <param name="result">Result after roll, 
        /// Total and DieResults items may have been set after roll</param>
        void EvaluateResult( IDiceRollResult result );

        /// <summary>
        ///   Return the precedence at which the evaluator should be applied.
        ///   Evaluators that operate as the the <see cref="IDiceRoller"/>
        ///   level generally have a higher priority than those that
        ///   operate at the <see cref="DieResult"/> level.
        /// </summary>
        EvaluatorPrecedence Precedence { get; }

        /// <summary>
        /// Serializable settings. The dictionary constructors of the evaluators read these back.
        /// </summary>
        StringDictionary GetProperties();

        /// <summary>
        /// Gets an array of values that evaluator uses for selection state.
        /// This use case will select which values are being used by evaluator.
        /// Only certain evaluators will use this. <seealso cref="SelectDice"/> but extensible
        /// </summary>
        string[] ValuesToSelect { get; }

        /// <summary>
        /// Gets the number of items that should be picked up by evaluator if it is available.
        /// This use case will select how many dice are being selected (e.g. 'take the 2 lowest of 3d6'.
        /// Only certain evaluators will use this. <seealso cref="SelectDice"/> but extensible
        /// </summary>
        int? CountToSelect { get; }
    }
}
