/*
 * Contract for an object holding a name, die results and an optional total.
 */
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Dice
{
  public interface ISupportDieResults
    {
        string Name { get; set; }
        IEnumerable<DieResult> DieResults { get; }
        int? Total { get; set; }
    }
}
