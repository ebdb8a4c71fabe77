/*
 * Selects die results whose value is in a fixed list, optionally stopping after a maximum count.
 * Select examines only the results it is given, in order, skipping any whose contribution is not
 * positive, while Matches checks the value alone. GrammarString and AddProperties render the same
 * list and limit as text and as properties. Equality and hashing depend on the values in order
 * plus the limit.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using Nortenia.Commons.Collections;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice.Selectors
{
  /// <summary>
  /// Class representing a static selection of dice.
  /// Use to select dice that have specified values.
  /// </summary>
  public class SelectDiceMatchingValue : IDiceSelector
  {
    private readonly List<int> m_valuesToSelect;
    private readonly int? m_maxCountToSelect;

    public SelectDiceMatchingValue(params int[] valuesToSelect): this(new List<int>(valuesToSelect), null)
    {
    }

    public SelectDiceMatchingValue(IEnumerable<int> valuesToSelect) : this(valuesToSelect, null)
    {
    }

    public SelectDiceMatchingValue(IEnumerable<int> valuesToSelect, int? maxCountToSelect)
    {
      // The values are copied, so later changes to the caller's collection do not affect
      // selection.
      m_valuesToSelect = new List<int>(valuesToSelect);
      m_maxCountToSelect = maxCountToSelect;
    }

    #region Equals override

    public bool Equals(SelectDiceMatchingValue other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      if (!other.m_maxCountToSelect.Equals(m_maxCountToSelect)) return false;
      // Order matters: a selector for {1, 6} is not equal to one for {6, 1}.
      if (!EqualElementsInOrder.AreEqual(other.m_valuesToSelect, m_valuesToSelect)) return false;
      return true;
    }


    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != typeof (SelectDiceMatchingValue)) return false;
      return Equals((SelectDiceMatchingValue) obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Combines the values in order, matching the ordered equality.
        int hash = (m_maxCountToSelect ?? 0)*397;
        if (m_valuesToSelect != null)
        {
          foreach (int value in m_valuesToSelect)
          {
            hash = (hash*397) ^ value;
          }
        }
        return hash;
      }
    }

    #endregion

    public int[] DieValues
    {
      // Returns a new array each call, so callers cannot change the internal list.
      get { return m_valuesToSelect.ToArray(); }
    }

    public string[] ValuesToSelect
    {
      get {
        return m_valuesToSelect.ConvertAll( intValue => intValue.ToString()).ToArray();
      }
    }

    public int? CountToSelect
    {
      get {
        return m_maxCountToSelect;
      }
    }

    public DieResult[] Select(IEnumerable<DieResult> dieResults)
    {
      List<DieResult> selectedResults = new List<DieResult>();
      foreach (DieResult dieResult in dieResults)
      {
        // A non-positive contribution means an earlier evaluator removed the die, so it cannot be
        // selected again.
        if (dieResult.Contribution > 0 &&
            m_valuesToSelect.Contains(dieResult.Value))
        {
          selectedResults.Add(dieResult);

          // With no limit the comparison with null is false and every match is collected; with
          // limit 2 and values {6}, rolls 6, 3, 6, 6 select the first two sixes.
          if (selectedResults.Count == m_maxCountToSelect)
          {
            break;
          }
        }
      }
      return selectedResults.ToArray();
    }

    /// <summary>
    /// Unlike Select, this ignores contribution and the count limit.
    /// </summary>
    public bool Matches(DieResult result)
    {
      return m_valuesToSelect.Contains(result.Value);
    }

    public bool IsSelectScopeIndividual
    {
      get { return true; }
    }

    public string GrammarString
    {
      get
      {
        StringBuilder sb = new StringBuilder();
        // For example, values {1, 6} with limit 2 give "up to 2 1s, 6s"; without a limit, "1s,
        // 6s".
        if (null != m_maxCountToSelect)
        {
          sb.AppendFormat("up to {0} ", m_maxCountToSelect);
        }
        bool firstIteration = true;
        foreach (int value in m_valuesToSelect)
        {
          string formatStr;
          if (firstIteration)
          {
            formatStr = "{0}s";
          }
          else
          {
            formatStr = ", {0}s";
          }
          sb.AppendFormat(formatStr, value);
          firstIteration = false;
        }

        return sb.ToString();
      }
    }

    public void AddProperties(StringDictionary props)
    {
      // MaxValues is written only when a limit exists, so a selector without a limit leaves that
      // key untouched.
      props[DiceSelectorPropertyKeys.DieValues.ToString()] = ArrayUtility.ToStringList(m_valuesToSelect);
      if(null != m_maxCountToSelect)
      {
        props[DiceSelectorPropertyKeys.MaxValues.ToString()] = m_maxCountToSelect.Value.ToString();
      }
    }

    public IDiceSelector Copy()
    {
      // The constructor copies the list, so the copy shares no list with this instance.
      return new SelectDiceMatchingValue(m_valuesToSelect, m_maxCountToSelect);
    }
  }
}
