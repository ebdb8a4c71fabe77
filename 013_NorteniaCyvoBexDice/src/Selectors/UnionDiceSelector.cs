using System.Collections.Generic;
using System.Collections.Specialized;
using Nortenia.Commons.Collections;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice.Selectors
{
  /// <summary>
  /// This is the selector that encapsulates multiple selectors in union.
  /// </summary>
  public class UnionDiceSelector : IDiceSelector
  {
    #region Member variables

    private readonly string[] m_whichDiceValues;
    private readonly int? m_howManyDice;
    /// <summary>
    /// The field initialiser is replaced by the constructor argument, so a null list passed in
    /// makes Select and Matches throw.
    /// </summary>
    private readonly List<IDiceSelector> m_selectors = new List<IDiceSelector>();

    /// <summary>
    /// List of selectors that we use to determine our selections.
    /// </summary>
    public UnionDiceSelector(List<IDiceSelector> selectors, string[] whichDiceValues, int? howManyDice)
    {
      m_selectors = selectors;
      m_whichDiceValues = whichDiceValues;
      m_howManyDice = howManyDice;
    }

    #endregion

    #region Copy support

    /// <summary>
    /// Return a copy of this selector.
    /// </summary>
    /// <returns>a copy of this selector.</returns>
    public IDiceSelector Copy()
    {
      // The selectors are copied, but the values array is shared with the copy.
      return new UnionDiceSelector(CopyUtility.Copy(m_selectors), m_whichDiceValues, m_howManyDice);
    }

    #endregion

    #region Equals override

    public bool Equals(UnionDiceSelector other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      if (!EqualElementsInOrder.AreEqual(other.m_selectors, m_selectors)) return false;
      if (!EqualElementsInOrder.AreEqual(other.m_whichDiceValues, m_whichDiceValues)) return false;
      if (other.m_howManyDice != m_howManyDice) return false;
      return true;
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != typeof (UnionDiceSelector)) return false;
      return Equals((UnionDiceSelector) obj);
    }

    public override int GetHashCode()
    {
      // Combines the element hashes of the selectors, so equal unions hash alike.
      unchecked
      {
        int hash = 0;
        if (m_selectors != null)
        {
          foreach (IDiceSelector selector in m_selectors)
          {
            hash = hash * 31 + (selector != null ? selector.GetHashCode() : 0);
          }
        }
        return hash * 31 + (m_howManyDice.HasValue ? m_howManyDice.Value : 0);
      }
    }

    #endregion

    #region IDiceSelector implementation

    /// <summary>
    /// Selects results from the specified collection.
    /// </summary>
    /// <param name="dieResults">the results to select from.</param>
    public DieResult[] Select(IEnumerable<DieResult> dieResults)
    {
      // A set is used so a die picked by more than one selector appears only once.
      Set<DieResult> selectedResults = new Set<DieResult>();

      foreach (IDiceSelector selector in m_selectors)
      {
        // Each selector sees the full input, not what earlier selectors left.
        DieResult[] currentResults = selector.Select(dieResults);
        selectedResults.AddRange(currentResults);
      }

      return selectedResults.ToArray();
    }

    public bool Matches(DieResult result)
    {
      foreach (IDiceSelector selector in m_selectors)
      {
        if (selector.Matches(result))
        {
          return true;
        }
      }
      return false;
    }

    public string GrammarString
    {
      get
      {
        // The values as DiceSelectorBroker.DeriveDiceSelector takes them, so the text parses back.
        return (m_howManyDice.HasValue ? string.Format("up to {0} ", m_howManyDice) : string.Empty) + string.Join(", ", m_whichDiceValues);
      }
    }

    /// <summary>
    /// Stores the values the union was derived from; the selectors would overwrite each other's
    /// keys, and DiceSelectorBroker derives the same union from these.
    /// </summary>
    public void AddProperties(StringDictionary props)
    {
      props[DiceSelectorPropertyKeys.DieValues.ToString()] = string.Join(", ", m_whichDiceValues);
      if (null != m_howManyDice)
      {
        props[DiceSelectorPropertyKeys.MaxValues.ToString()] = m_howManyDice.Value.ToString();
      }
    }

    public string[] ValuesToSelect
    {
      get { return m_whichDiceValues; }
    }

    public int? CountToSelect
    {
      get { return m_howManyDice; }
    }

    #endregion

    public bool IsSelectScopeIndividual
    {
      get { return true; }
    }
  }
}
