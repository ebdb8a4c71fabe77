using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice
{
  /// <summary>
  /// One thrown die: its face, what it currently adds to totals, and the dice that rerolls and
  /// explosions spawned from it. Compared by reference, so two dice showing the same face stay
  /// apart.
  /// </summary>
  [Serializable]
  public class DieResult : ICopyable<DieResult>
  {
    public static readonly IComparer<DieResult> SortByValueHighToLow = new ValueComparer(-1);
    public static readonly IComparer<DieResult> SortByValueLowToHigh = new ValueComparer(1);

    private readonly Die m_die;
    private readonly int m_value;
    private int m_contribution;
    private string m_displayValue;
    private readonly List<DieResult> m_spawnedResults = new List<DieResult>();

    public DieResult(Die die, int value)
      : this(die, die.FaceFromFaceValue(value))
    {
    }

    public DieResult(Die die, Die.Face face)
    {
      m_die = die;
      m_value = face.Value;
      m_contribution = face.Value;
      m_displayValue = face.Text;
    }

    public Die Die
    {
      get { return m_die; }
    }

    /// <summary>
    /// The face value; Contribution is what evaluators made of it.
    /// </summary>
    public int Value
    {
      get { return m_value; }
    }

    public int Contribution
    {
      get { return m_contribution; }
      set { m_contribution = value; }
    }

    public string DisplayValue
    {
      get { return m_displayValue; }
      set { m_displayValue = value; }
    }

    public IList<DieResult> SpawnedResults
    {
      get { return new ReadOnlyCollection<DieResult>(m_spawnedResults); }
    }

    public bool HasSpawnedResults
    {
      get { return m_spawnedResults.Count > 0; }
    }

    public void AddSpawn(DieResult spawn)
    {
      m_spawnedResults.Add(spawn);
    }

    /// <summary>
    /// This result, then each spawn followed by its own spawns.
    /// </summary>
    public IEnumerable<DieResult> DepthFirstEnumerator
    {
      get
      {
        yield return this;
        foreach (DieResult spawn in m_spawnedResults)
        {
          foreach (DieResult result in spawn.DepthFirstEnumerator) yield return result;
        }
      }
    }

    public int DiceCount
    {
      get
      {
        int count = 1;
        foreach (DieResult spawn in m_spawnedResults) count += spawn.DiceCount;
        return count;
      }
    }

    public DieResult Copy()
    {
      var copy = new DieResult(m_die, m_die.FaceFromFaceValue(m_value)) {m_contribution = m_contribution, m_displayValue = m_displayValue};
      foreach (DieResult spawn in m_spawnedResults) copy.AddSpawn(spawn.Copy());
      return copy;
    }

    /// <summary>
    /// The face text, followed by the spawned dice depth first, e.g. "6, 4" for an exploded six.
    /// </summary>
    public override string ToString()
    {
      var text = new StringBuilder(m_displayValue);
      foreach (DieResult spawn in m_spawnedResults) text.Append(", ").Append(spawn);
      return text.ToString();
    }

    [Serializable]
    private class ValueComparer : IComparer<DieResult>
    {
      private readonly int m_direction;

      public ValueComparer(int direction)
      {
        m_direction = direction;
      }

      public int Compare(DieResult x, DieResult y)
      {
        return m_direction * x.Value.CompareTo(y.Value);
      }
    }
  }
}
