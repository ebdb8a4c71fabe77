using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice
{
    /// <summary>
    /// An interface representing a selector that expresses the applicability
    /// of some operation to dice results.
    /// </summary>
    public interface IDiceSelector
      : ICopyable<IDiceSelector>
    {
        /// <summary>
        /// Picks the subset of results an operation applies to; Matches tests one die.
        /// </summary>
        DieResult[] Select( IEnumerable<DieResult> results );
        /// <summary>
        /// Transform evaluators test each new spawn with this to decide whether to continue the
        /// chain.
        /// </summary>
        bool Matches( DieResult result );

        /// <summary>
        /// Checked against "*" by SpawnDiceEvaluator to decide its grammar rendering.
        /// </summary>
        string GrammarString { get; }
        /// <summary>
        /// Writes selector settings into the evaluator's property dictionary.
        /// </summary>
        void AddProperties( StringDictionary props );

        /// <summary>
        /// Gets a value indicating if this
        /// <l>
        /// <li><value>true</value> for operate on the selection as individual </li>
        /// <li><value>false</value>, typically for totaling and sorting.</li>
        /// </l>
        /// </summary>
        bool IsSelectScopeIndividual { get; }

        string[] ValuesToSelect { get; }

        int? CountToSelect { get; }
    }
}
