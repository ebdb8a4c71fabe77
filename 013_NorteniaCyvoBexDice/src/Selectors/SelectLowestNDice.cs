/*
 * Selects the N lowest-valued die results by sorting low to high; Copy rebuilds it with the same
 * count.
 */
namespace Nortenia.CyvoBex.Dice.Selectors
{
  public class SelectLowestNDice : SortedDieResultSelector
  {
    public SelectLowestNDice(int countToSelect) : base(DieResult.SortByValueLowToHigh, "lowest", countToSelect)
    {
    }

    public override IDiceSelector Copy()
    {
      return new SelectLowestNDice(CountToSelect ?? 1);
    }
  }
}
