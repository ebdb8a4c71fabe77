using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Nortenia.CyvoBex.Dice
{
  /// <summary>
  /// Result of one DiceRoll.Roll(): one result per pool plus the totals the roll's evaluators set.
  /// The name starts as the roll's label and is kept here, so evaluators naming the result leave
  /// the roll alone.
  /// </summary>
  public class DiceRollResult : BaseDiceResult, IDiceRollResult, ISupportModifiers, ISupportDiceTotals
  {
    private readonly DiceRoll m_rollSpec;
    private readonly List<DicePoolResult> m_poolResults = new List<DicePoolResult>();

    public DiceRollResult(DiceRoll rollSpec)
    {
      m_rollSpec = rollSpec;
      Name = rollSpec.Label;
    }

    public DiceRoll RollSpec
    {
      get { return m_rollSpec; }
    }

    public string Name { get; set; }

    public int? Total { get; set; }

    /// <summary>
    /// The roll's own modifier; each pool result carries its pool's.
    /// </summary>
    public int ModifierTotal
    {
      get { return m_rollSpec.ModifierTotal; }
    }

    public bool IsModifierTotalSpecified
    {
      get { return m_rollSpec.IsModifierTotalSpecified; }
    }

    public int DiceCount
    {
      get { return m_poolResults.Sum(poolResult => poolResult.DiceCount); }
    }

    public bool IsSingleDieNoMods
    {
      get { return 1 == DiceCount && 0 == ModifierTotal && m_poolResults.All(poolResult => 0 == poolResult.ModifierTotal); }
    }

    public IEnumerable<DieResult> DieResults
    {
      get { return m_poolResults.SelectMany(poolResult => poolResult.DieResults); }
    }

    public IEnumerable<DieResult> DieResultsDepthFirst
    {
      get { return m_poolResults.SelectMany(poolResult => poolResult.DieResultsDepthFirst); }
    }

    public void AddDicePoolResult(DicePoolResult poolResult)
    {
      m_poolResults.Add(poolResult);
    }

    public IEnumerable<DicePoolResult> PoolResults
    {
      get { return m_poolResults; }
    }

    /// <summary>
    /// The chat text, e.g. "Attack: 3, 5, 6+2 = 16" or "Killing Damage: 4, 2; Stun Die: 3-1 = 6
    /// (Stun=12, Body=6)".
    /// </summary>
    public override string ToString()
    {
      var text = new StringBuilder();
      if (!string.IsNullOrEmpty(Name)) text.Append(Name).Append(": ");
      text.Append(string.Join("; ", m_poolResults.Select(poolResult => poolResult.ToString())));
      if (0 != ModifierTotal) text.Append((ModifierTotal > 0 ? "+" : string.Empty) + ModifierTotal);
      // A single pool that shows its own total already shows the roll's, when the two are equal.
      bool shownByPool = 1 == m_poolResults.Count && Total == m_poolResults[0].Total;
      if (Total.HasValue && !shownByPool) text.Append(" = " + Total.Value);
      if (HasNamedTotals) text.AppendFormat(" ({0})", NamedTotalString);
      return text.ToString();
    }
  }
}
