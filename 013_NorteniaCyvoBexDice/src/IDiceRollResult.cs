using System.Collections.Generic;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Dice
{
    /// <summary>
    /// An interface representing the results of an evaluated roll
    /// of <see cref="IDiceRoller"/>.    
    /// </summary>
    public interface IDiceRollResult
    {
        string Name { get; set; }
        /// <summary>
        /// Null until a finishing evaluator such as Sum sets it.
        /// </summary>
        int? Total { get; set; }
        /// <summary>
        /// Roll-level modifiers, kept apart from each pool's own ModifierTotal.
        /// </summary>
        int ModifierTotal { get; }
        int DiceCount { get; }
        IEnumerable<DieResult> DieResults { get; }
        /// <summary>
        /// Die results with each spawn chain flattened in depth-first order.
        /// </summary>
        IEnumerable<DieResult> DieResultsDepthFirst { get; }
        bool IsSingleDieNoMods { get; }

        /// <summary>
        ///   Levels of results. Results at a certain precedence level are added together into sum of
        ///   the total. The exact level at which a evaluator operates is defined by
        ///   the <see cref="IDiceEvaluator.Precedence"/> property. For instance
        ///   the result of the AddModsEvaluator would be level <see cref="EvaluatorPrecedence.Finishing"/>
        ///   so the <see cref="Total"/> property would include the modifications to the total.
        /// </summary>
        void AddDicePoolResult( DicePoolResult poolResult );

        /// <summary>
        /// Gets the total separated into leveled groups.
        /// </summary>
        IEnumerable<DicePoolResult> PoolResults { get; }

        /// <summary>
        /// Gets a list of named totals that should be displayed after this items total.
        /// </summary>
        IEnumerable<NamedValue<int>> NamedTotals { get; }
        /// <summary>
        /// Named totals are shown after the main total.
        /// </summary>
        void AddNamedTotal( string name, int value );

        string NamedTotalString { get; }
        bool HasNamedTotals { get; }
    }
}
