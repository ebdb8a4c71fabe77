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
        Sides = 0x04,
        /// <summary>
        /// The choices an evaluator offers in its which-dice list: the highest die, the lowest die,
        /// or dice showing chosen faces. Own bits, so Highest and Lowest keep their names.
        /// </summary>
        HighestOne = 0x08,
        LowestOne = 0x10,
        SpecificValues = 0x20,
        /// <summary>
        /// Counting successes picks among all face values.
        /// </summary>
        ALL = SpecificValues,
        /// <summary>
        /// Applies to all dice, so there is nothing to choose (as with None). A second name for zero
        /// can be written into the ToString of other values ("All, Highest"), so names are compared
        /// with nameof, not ToString.
        /// </summary>
        All = None
    }

    public static class ApplicableDiceValuesExtensions
    {
        /// <summary>
        /// True when every flag in flags is set in value.
        /// </summary>
        public static bool IsSet(this ApplicableDiceValuesEnum value, ApplicableDiceValuesEnum flags)
        {
            return (value & flags) == flags;
        }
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
