using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice.Selectors
{
  /// <summary>
  /// A Dice Selector that can be used to select all the dice in the 'pool'
  /// </summary>
  public class SelectAllDice : IDiceSelector, ICopyable<IDiceSelector>
  {
    /// <summary>
    /// Copies the input, so later changes to the returned array leave the caller's sequence
    /// untouched.
    /// </summary>
    public DieResult[] Select( IEnumerable<DieResult> dieResults )
    {
      return new List<DieResult>( dieResults ).ToArray();
    }

    public bool Matches( DieResult result )
    {
      return true;
    }

    public IDiceSelector Copy()
    {
      return new SelectAllDice();
    }

    public string GrammarString
    {
      get
      {
        return "all";
      }
    }

    public void AddProperties( StringDictionary props )
    {
      // Read back by DiceSelectorBroker.
      props[ DiceSelectorPropertyKeys.DieValues.ToString() ] = GrammarString;
    }

    public bool IsSelectScopeIndividual
    {
      get { return true; }
    }

    public string[] ValuesToSelect
    {
      // A single "*" stands for every face value.
      get { return new[] { "*" }; }
    }

    public int? CountToSelect
    {
      // Null means the number of dice kept has no limit.
      get { return null; }
    }
  }
}
