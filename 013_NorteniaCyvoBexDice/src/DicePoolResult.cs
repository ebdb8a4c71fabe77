/*
 * Holds the outcome of rolling one dice pool: the pool it came from, the individual die results in
 * roll order, and an optional Total that is set separately. Modifier total, name and color scheme
 * are read from the pool, so setting Name relabels the pool itself. Equality and the hash depend
 * on the order of the die results, the pool and Total, so SortDieResults changes both. The
 * nested-pool members report no nested pools, and RollSpec and AddDicePoolResult throw.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.UI;

namespace Nortenia.CyvoBex.Dice
{
  public class DicePoolResult : BaseDiceResult, ICopyable<DicePoolResult>, ISupportModifiers, ISupportDiceTotals, IDiceRollResult
  {
    /// <summary>
    /// The pool this result was rolled from; constructors store the reference, and only Copy builds
    /// a new pool.
    /// </summary>
    private readonly DicePool m_rollSpec;

    /// <summary>
    /// Null until set. When it has a value, ToString appends it after " = ", and it takes part in
    /// equality; a null Total hashes as 0.
    /// </summary>
    public int? Total { get; set; }

    public DicePoolResult(DicePool rollSpec, params DieResult[] rolls) : this(rollSpec, (IEnumerable<DieResult>) rolls)
    {
    }

    [Equality(EqualityType.Ordered)]
    readonly List<DieResult> m_rolls = new List<DieResult>();

    public DicePoolResult(DicePool rollSpec, IEnumerable<DieResult> rolls)
    {
      m_rollSpec = rollSpec;
      // Copies the sequence into a new list, so later changes to the caller's collection don't
      // reach this result.
      m_rolls = new List<DieResult>(rolls);
    }

    public DicePoolResult(DicePool rollSpec, params int[] values)
    {
      m_rollSpec = rollSpec;
      m_rolls = new List<DieResult>();
      foreach (var value in values)
      {
        // Each value becomes a DieResult of the pool's Die, so values 3, 5 give two results in
        // that order.
        m_rolls.Add(new DieResult(rollSpec.Die, value));
      }
    }

    public DicePoolResult(Die die, params int[] values)
      : this(die, ValuesToDieResults(die, values))
    {
    }

    private static DieResult[] ValuesToDieResults(Die die, int[] values)
    {
      var rolls = new DieResult[values.Length];
      for (var i = 0; i < rolls.Length; i++)
      {
        rolls[i] = new DieResult(die, values[i]);
      }
      return rolls;
    }

    public DicePoolResult(Die die, params DieResult[] rolls)
      : this(new DicePool(rolls.Length, die), rolls)
    {
    }

    public bool Equals(DicePoolResult other)
    {
      if (null == other) return false;
      if (ReferenceEquals(this, other)) return true;
      // Die results are compared in order, so results [2, 5] and [5, 2] are not equal.
      if (!EqualElementsInOrder.AreEqual(other.m_rolls, m_rolls)) return false;
      if (!Equals(other.m_rollSpec, m_rollSpec)) return false;
      if (!other.Total.Equals(Total)) return false;
      return true;
    }

    public override bool Equals(object obj)
    {
      if (null == obj) return false;
      if (ReferenceEquals(this, obj)) return true;
      // Requires the exact type, so an instance of a subclass never equals a DicePoolResult
      // through this overload.
      if (obj.GetType() != typeof (DicePoolResult)) return false;
      return Equals((DicePoolResult) obj);
    }

    public override int GetHashCode()
    {
      // This hash combines the die results in order, matching the ordered equality.
      var hash = 0;
      foreach (var roll in m_rolls)
      {
        hash = (hash * 397) ^ (roll != null ? roll.GetHashCode() : 0);
      }
      hash = (hash * 397) ^ m_rollSpec.GetHashCode();
      hash = (hash*397) ^ (Total.HasValue ? Total.Value : 0);
      return hash;
    }

    public override string ToString()
    {
      var resultString = new StringBuilder();
      if (!string.IsNullOrEmpty(Name))
      {
        // The colon appears only when there are dice to list; a named result with no dice prints
        // just the name.
        var postfix = m_rolls.Count > 0 ? ": " : string.Empty;
        resultString.Append(Name).Append(postfix);
      }
      resultString.Append(ArrayUtility.ToStringList(m_rolls));
      if (0 != ModifierTotal)
      {
        // Negative totals already carry their minus sign, so only positive ones get a "+": 3 gives
        // "+3", -2 gives "-2".
        resultString.Append((ModifierTotal > 0 ? "+" : string.Empty) + ModifierTotal);
      }
      if (Total.HasValue)
      {
        resultString.AppendFormat(" = " + Total.Value);
      }
      return resultString.ToString();
    }

    public int ModifierTotal
    {
      get { return m_rollSpec.ModifierTotal; }
    }

    public bool IsModifierTotalSpecified
    {
      get { return m_rollSpec.IsModifierTotalSpecified; }
    }

    #region ISupportNamed Members

    public string Name
    {
      get { return m_rollSpec.Label; }
      set { m_rollSpec.Label = value; }
    }

    #endregion

    #region ISupportNestedDieResults Members

    public int DicePoolResultCount
    {
      get { return 0; }
    }

    public DicePoolResult DicePoolResultAt(int index)
    {
      throw new ArgumentOutOfRangeException("index", "Nested dice pools not supported.");
    }

    public IEnumerable<DicePoolResult> PoolResults
    {
      // This result is its own single pool result, so code iterating PoolResults sees it exactly
      // once.
      get { yield return this; }
    }

    #endregion

    #region IDiceRollResult Members

    /// <summary>
    /// Boolean flag indicating if only a single die was rolled and there were no mods.
    /// </summary>
    public bool IsSingleDieNoMods
    {
      // DiceCount sums each result's own DiceCount, so it can differ from DieResultCount.
      get { return 1 == DiceCount && 0 == ModifierTotal; }
    }

    public DiceRoll RollSpec
    {
      get { throw new NotSupportedException(); }
    }

    public DicePool DicePool
    {
      get { return m_rollSpec; }
    }

    public void AddDicePoolResult(DicePoolResult poolResult)
    {
      throw new NotSupportedException();
    }

    #endregion

    #region DieResults Members

    public DieResult this[int i]
    {
      get { return DieResultAt(i); }
    }

    public int DiceCount
    {
      get
      {
        var diceCount = 0;
        foreach (var roll in m_rolls)
        {
          diceCount += roll.DiceCount;
        }
        return diceCount;
      }
    }

    public int DieResultCount
    {
      get { return m_rolls.Count; }
    }

    public DieResult DieResultAt(int index)
    {
      return m_rolls[index];
    }

    public IEnumerable<DieResult> DieResults
    {
      get { return m_rolls; }
    }

    public IEnumerable<DieResult> DieResultsDepthFirst
    {
      // Flattens each DieResult through its own depth-first enumerator, keeping the outer results
      // in their list order.
      get { foreach (var dieResult in DieResults) foreach (var roll in dieResult.DepthFirstEnumerator) yield return roll; }
    }

    public IEnumerable<int> DieValuesDepthFirst
    {
      // Yields the Contribution of each result from DieResultsDepthFirst, in the same order.
      get { foreach (var dieResult in DieResultsDepthFirst) yield return dieResult.Contribution; }
    }

    #endregion

    #region Copyable Members

    public DicePoolResult Copy()
    {
      // Builds a new DicePool from the current one and a copied list of die results. Total is
      // assigned afterwards because no constructor takes it.
      var rollCopy = new DicePoolResult(new DicePool(m_rollSpec), CollectionUtility.CopyList(m_rolls).ToArray());
      rollCopy.Total = Total;
      return rollCopy;
    }

    #endregion

    #region ICanBeColored Members

    public ColorScheme ColorScheme
    {
      get { return m_rollSpec.ColorScheme; }
    }

    #endregion


    #region SortableDieResult

    /// <summary>
    /// Sort rolls with specified comparer.
    /// </summary>
    public void SortDieResults(IComparer<DieResult> comparer)
    {
      // Reorders in place, and this changes equality and the hash, since both follow the order of
      // the results.
      m_rolls.Sort(comparer);
    }

    #endregion

  }
}
