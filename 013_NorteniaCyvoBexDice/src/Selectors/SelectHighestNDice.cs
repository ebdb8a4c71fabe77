/*
 * Selects the N highest-valued die results by sorting high to low; Copy rebuilds it with the same
 * count.
 */
namespace Nortenia.CyvoBex.Dice.Selectors
{
  public class SelectHighestNDice : SortedDieResultSelector
  {
    public SelectHighestNDice(int countToSelect):
      base(DieResult.SortByValueHighToLow, "highest", countToSelect)
    {
    }

    public override IDiceSelector Copy()
    {
      return new SelectHighestNDice(CountToSelect ?? 1);
    }
  }
}
