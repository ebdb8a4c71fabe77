namespace Nortenia.CyvoBex.Dice
{
    /// <summary>
    /// An interface representing a element that supports modifiers.
    /// </summary>
    public interface ISupportModifiers
    {
        /// <summary>
        /// Gets the modifier total that is applied to the total.
        /// </summary>
        int ModifierTotal { get; }

        /// <summary>
        /// Gets a boolean that represents whether the modifier has be specified
        /// or is set by default.
        /// </summary>
        bool IsModifierTotalSpecified { get; }
    }
}
