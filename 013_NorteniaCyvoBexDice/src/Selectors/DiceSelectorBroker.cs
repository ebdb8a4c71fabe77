using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Dice.Selectors
{
  /// <summary>
  /// Turns dice-selection settings into one IDiceSelector, or null when the settings name no usable
  /// die value.
  /// </summary>
  public static class DiceSelectorBroker
  {
    public static IDiceSelector GetSelector( StringDictionary props )
    {
      PropertyReader reader = PropertyReader.FromStringDictionary( props );

      int? howManyDice = reader.GetOptionalIntValue( DiceSelectorPropertyKeys.MaxValues );
      string[] whichDiceValues = reader.GetStringArray( DiceSelectorPropertyKeys.DieValues );
      return DeriveDiceSelector( whichDiceValues, howManyDice );
    }

    public static IDiceSelector DeriveDiceSelector( string[] whichDiceValues,
                                                           int? howManyDice )
    {
      List<IDiceSelector> selectors = new List<IDiceSelector>();

      // Handle where we only want result with specific values
      List<int> specificValues = new List<int>();
      // Highest, Lowest, "*" (die max) and "all" each add their own selector; every other entry
      // counts only if it parses as a number after trailing 's' characters are removed, so "6s"
      // reads as 6, while an entry that does not parse is skipped.
      foreach ( string val in whichDiceValues )
      {
        if ( nameof( ApplicableDiceValuesEnum.Highest ).Equals( val, StringComparison.OrdinalIgnoreCase ) )
          selectors.Add( new SelectHighestNDice( howManyDice.HasValue ? howManyDice.Value : 1 ) );
        else if ( nameof( ApplicableDiceValuesEnum.Lowest ).Equals( val, StringComparison.OrdinalIgnoreCase ) )
          selectors.Add( new SelectLowestNDice( howManyDice.HasValue ? howManyDice.Value : 1 ) );
        else if ( "*" == val )
          selectors.Add( new SelectMatchesDieMax() );
        else if ( "all".Equals( val, StringComparison.OrdinalIgnoreCase ) )
          selectors.Add( new SelectAllDice() );
        else
        {
          int dieValue;
          if ( int.TryParse( val.TrimEnd('s'), out dieValue ) )
            specificValues.Add( dieValue );
        }
      }

      // All numeric values share a single matching selector, which is handed the count as given,
      // null included.
      if ( specificValues.Count > 0 )
        selectors.Add( new SelectDiceMatchingValue( specificValues, howManyDice ) );

      // Unify selectors
      return UnifySelectors( selectors, whichDiceValues, howManyDice );
    }

    private static IDiceSelector UnifySelectors( List<IDiceSelector> selectors,
                                                        string[] whichDiceValues,
                                                        int? howManyDice )
    {
      // An empty list gives null rather than a selector that keeps nothing.
      if ( selectors.Count == 0 )
        return null;
      else if ( selectors.Count == 1 )
        return selectors[ 0 ];
      else
        return new UnionDiceSelector( selectors, whichDiceValues, howManyDice );
    }
  }
}
