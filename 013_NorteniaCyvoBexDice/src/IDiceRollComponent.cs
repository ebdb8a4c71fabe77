namespace Nortenia.CyvoBex.Dice
{
    /// <summary>
    /// An interface representing a part of a dice roll that can be written out in the dice grammar.
    /// </summary>
    public interface IDiceRollComponent
    {
        /// <summary>
        /// Text for this part in the dice grammar; it may be empty.
        /// </summary>
        string GrammarString { get; }
        /// <summary>
        /// Text put before GrammarString when the parts are joined; it may be empty.
        /// </summary>
        string LeadingSeparator { get; }
    }
}
