namespace Nortenia.CyvoBex.Dice
{
    /// <summary>
    /// An interface representing a element that contains some sub-parts
    /// that have results that are summed into a running total.
    /// </summary>
    public interface ISupportDiceTotals
    {  
        /// <summary>
        /// Gets the number of dice invovled in results
        /// </summary>
        int DiceCount { get; }

        /// <summary>
        /// Gets the total for dice results suhc as this<see cref="DieResult"/> at the
        /// specified depth.
        /// </summary>
        int? Total { get; }

        /// <summary>
        /// Gets a value indicating the element has totals for named totals.
        /// </summary>
        bool HasNamedTotals { get; }

        /// <summary>
        /// Gets a string that renders out the named totals at .ToString().
        /// </summary>
        string NamedTotalString { get; }

        /// <summary>
        /// Gets the total associated with a specified named totals.
        /// </summary>
        /// <param name="name">The name of the named total.</param>
        /// <returns>
        /// The total associated with a specified named totals
        /// if it exists. Otherwise returns <value>null</value>
        /// </returns>
        int? GetTotal( string name );
    }
}
