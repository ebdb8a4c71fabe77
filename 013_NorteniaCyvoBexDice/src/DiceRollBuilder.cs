/*
 * Collects the parts of a single-pool roll step by step and builds new objects on demand. Each
 * read of DicePool builds a new pool from the current settings, and each read of DiceRoll wraps
 * another new pool in a new DiceRoll, adding the roll-level evaluators and modifier. The builder
 * can therefore be changed and read again without affecting objects it built earlier.
 */
using System.Collections.Generic;
using Nortenia.Commons.UI;

namespace Nortenia.CyvoBex.Dice
{
  internal class DiceRollBuilder
  {
    private int m_numberOfDice;
    private Die m_die;
    /// <summary>
    /// Null means never set, so the pool's own default modifier is kept.
    /// </summary>
    private int? m_dicePoolModifierTotal;
    /// <summary>
    /// Stays null unless a "colorScheme" property is given; while null, built pools get
    /// DiceDefaults.DefaultDiceColorScheme.
    /// </summary>
    private ColorScheme m_colorScheme = null;
    /// <summary>
    /// Null means never set, so the roll's own default modifier is kept.
    /// </summary>
    private int? m_diceRollModifierTotal;
    private string m_label = string.Empty;
    private readonly List<IDiceEvaluator> m_poolEvaluators = new List<IDiceEvaluator>();
    /// <summary>
    /// Evaluators attached to the DiceRoll rather than to its pool.
    /// </summary>
    private readonly List<IDiceEvaluator> m_finishEvaluators = new List<IDiceEvaluator>();

    public DiceRoll DiceRoll
    {
      get
      {
        var pool = DicePool;
        var roll = new DiceRoll(pool);
        foreach (var finishEvaluator in m_finishEvaluators)
        {
          roll.AddEvaluator(finishEvaluator);
        }
        if (m_diceRollModifierTotal.HasValue)
        {
          roll.ModifierTotal = m_diceRollModifierTotal.Value;
        }
        return roll;
      }
    }

    /// <summary>
    /// The pool alone, without the roll-level parts.
    /// </summary>
    public DicePool DicePool
    {
      get
      {
        // If NumberOfDice or Die was never set, the pool gets 0 and null.
        var pool = new DicePool(m_numberOfDice, m_die) { Label = m_label };
        if (m_dicePoolModifierTotal.HasValue)
        {
          pool.ModifierTotal = m_dicePoolModifierTotal.Value;
        }
        pool.AddEvaluators(m_poolEvaluators);
        pool.ColorScheme = m_colorScheme ?? DiceDefaults.DefaultDiceColorScheme;
        return pool;
      }
    }

    public int DicePoolModifierTotal
    {
      set { m_dicePoolModifierTotal = value; }
    }

    public int DiceRollModifierTotal
    {
      set { m_diceRollModifierTotal = value; }
    }

    public void AddDicePoolResultEvaluator(IDiceEvaluator evaluator)
    {
      m_poolEvaluators.Add(evaluator);
    }

    public void AddDiceRollResultEvaluator(IDiceEvaluator evaluator)
    {
      m_finishEvaluators.Add(evaluator);
    }


    public int NumberOfDice
    {
      set { m_numberOfDice = value; }
    }

    public Die Die
    {
      set { m_die = value; }
    }

    public string Label
    {
      set { m_label = value; }
    }

    public void AddProperty(string name, string value)
    {
      // Only "colorScheme" is recognized, compared case-sensitively; other property names are
      // ignored.
      if (name == "colorScheme")
      {
        m_colorScheme = ColorScheme.FromString(value);
      }
    }
  }
}
