using System;

namespace Nortenia.CyvoBex.Dice.Selectors
{
   
    /// <summary>
    /// The values are bit flags, so they combine, for example Highest | Lowest = 0x03. None must
    /// stay 0.
    /// </summary>
    [Flags]
    public enum ApplicableDiceValuesEnum
    {
        None = 0x0,
        Highest = 0x01,
        Lowest = 0x02,
        Sides = 0x04
    }

    public enum DiceSelectorPropertyKeys
    {
        /// <summary>
        /// Property keys for serializing selectors.
        /// </summary>
        DieValues,
        MaxValues
    }
}
