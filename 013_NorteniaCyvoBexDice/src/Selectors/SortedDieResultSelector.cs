/*
 * Selects die results by rank. Select flattens the given results together with everything they
 * spawned, sorts them with the supplied comparer and takes the first N, so subclasses choose
 * highest or lowest purely through the comparer. The sort name and count become the grammar text
 * and properties. Equality and hashing use runtime type and count only.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice.Selectors
{
  /// <summary>
  /// Class representing a static sorted selection of dice.
  /// This class enumerates its children and sorts the result according to some
  /// provided comparitor. This selector then selects 0 or more of these results
  /// from this list.
  /// </summary>
  public abstract class SortedDieResultSelector : IDiceSelector
  {
    private readonly IComparer<DieResult> m_comparer;
    private readonly string m_sortName;
    private readonly int? m_countToSelect;
    private readonly string m_grammarString;

    protected SortedDieResultSelector( IComparer<DieResult> comparer, string sortName, int? countToSelect)
    {
      m_comparer = comparer;
      m_sortName = sortName;
      m_countToSelect = countToSelect;
      m_grammarString = DeriveGrammarString(sortName, countToSelect);
    }

    private static string DeriveGrammarString(string sortName, int? countToSelect)
    {
      // For example, "highest" with 3 gives "highest 3"; with 1 or null it gives just "highest",
      // since a comparison with null is false.
      return countToSelect > 1
               ? string.Format("{0} {1}", sortName, countToSelect)
               : sortName;
    }

    public void AddProperties(StringDictionary props)
    {
      // Uses the indexer, which overwrites the key if it is already present, as the other
      // selectors do.
      props[DiceSelectorPropertyKeys.DieValues.ToString()] = m_sortName;
      if (CountToSelect != null)
      {
        props[DiceSelectorPropertyKeys.MaxValues.ToString()] = CountToSelect.Value.ToString();
      }
    }

    public bool Equals(SortedDieResultSelector other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return other.m_countToSelect.Equals(m_countToSelect);
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((SortedDieResultSelector) obj);
    }

    public override int GetHashCode()
    {
      return m_countToSelect ?? 0;
    }

    public DieResult[] Select(IEnumerable<DieResult> dieResults)
    {
      if( null == dieResults )
      {
        return new DieResult[0];
      }
      else
      {
        List<DieResult> results = new List<DieResult>();

        foreach (DieResult result in dieResults)
        {
          // DepthFirstEnumerator includes spawned results, so they are ranked together with the
          // original dice.
          results.AddRange(result.DepthFirstEnumerator);
        }

        // List.Sort is not stable, so results the comparer ranks equal may come out in any order.
        results.Sort(m_comparer);

        List<DieResult> selectedResults;
        if (null != m_countToSelect)
        {
          selectedResults = new List<DieResult>();
          // Only the first N positions are examined; a zero-contribution result among them is
          // skipped, not replaced, so highest 2 on 6, 5, 4 with the 6 dropped selects only the 5.
          for (int i = 0; i < m_countToSelect && i < results.Count; ++i)
          {
            DieResult result = results[i];
            if (result.Contribution > 0)
            {
              selectedResults.Add(result);
            }
          }
        }
        else
        {
          // Without a count every result is returned, sorted, whatever its contribution.
          selectedResults = results;
        }

        return selectedResults.ToArray();
      }
    }

    public bool Matches(DieResult result)
    {
      // Gives false for every result, so callers using Matches, such as
      // CountSuccessesDiceEvaluator, find no success through this selector.
      return false;
    }

    public string GrammarString
    {
      get { return m_grammarString; }
    }

    public string[] ValuesToSelect
    {
      get { return new[] {m_sortName}; }
    }

    public int? CountToSelect
    {
      get { return m_countToSelect; }
    }

    public bool IsSelectScopeIndividual
    {
      // False marks the selection as depending on the whole group rather than on each die alone.
      get { return false; }
    }

    public abstract IDiceSelector Copy();
  }
}
