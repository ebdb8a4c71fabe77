/*
 * Selects die results showing their die's highest face, the value equal to its side count, such as
 * a 6 on a six-sided die. It holds no settings, so every instance equals every other and all hash
 * to 0. It writes "*" both as its grammar and as its die values property.
 */
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Dice.Selectors
{
  public class SelectMatchesDieMax : IDiceSelector
  {
    public IDiceSelector Copy()
    {
      return new SelectMatchesDieMax();
    }

    public bool Equals(SelectMatchesDieMax other)
    {
      // With no fields to compare, any two instances are equal.
      return true;
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != typeof (SelectMatchesDieMax)) return false;
      return Equals((SelectMatchesDieMax) obj);
    }

    public override int GetHashCode()
    {
      return 0;
    }

    public DieResult[] Select(IEnumerable<DieResult> results)
    {
      List<DieResult> selectedResults = new List<DieResult>();
      foreach (DieResult dieResult in results)
      {
        // Unlike SelectDiceMatchingValue, this checks neither contribution nor spawned results;
        // only the given results are examined.
        if (dieResult.Value == dieResult.Die.SidesCount)
        {
          selectedResults.Add(dieResult);
        }
      }

      return selectedResults.ToArray();
    }

    public bool Matches(DieResult dieResult)
    {
      return dieResult.Value == dieResult.Die.SidesCount;
    }

    public string GrammarString
    {
      get { return "*"; }
    }

    public void AddProperties(System.Collections.Specialized.StringDictionary props)
    {
      // Read back by DiceSelectorBroker.
      props[DiceSelectorPropertyKeys.DieValues.ToString()] = GrammarString;
    }

    public bool IsSelectScopeIndividual
    {
      get { return true; }
    }

    public string[] ValuesToSelect
    {
      get { return new[] {"*"}; }
    }

    public int? CountToSelect
    {
      get { return null; }
    }
  }
}
