/*
 * Edits a whole dice roll made of DicePoolViewModels, plus the inherited label, modifier and
 * evaluators. It is built either empty with a new id or from a DiceRoll whose id it keeps, and
 * GetDiceRoll turns the current state back into a roll with that id; Roll rolls such a freshly
 * built roll. Adding a die goes to the first pool whose die and colour scheme match, or to a new
 * empty pool, and then raises that pool's count by one. Pools created or removed here are reported
 * through DicePoolAdded and DicePoolRemoved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Dice;
using Nortenia.Commons.EventHandling;

namespace Nortenia.CyvoBex.DiceUX
{
  public class DiceRollViewModel
    : DiceRollerViewModel
  {
    /// <summary>
    /// Holding the source roll's id lets GetDiceRoll produce a roll with the same id rather than a
    /// new one.
    /// </summary>
    private readonly Guid m_originalDiceRollId;

    public Guid DiceRollId
    {
      get
      {
        return m_originalDiceRollId;
      }
    }

    public event EventHandler<ObjectEventArgs<DicePoolViewModel>> DicePoolAdded;
    public event EventHandler<ObjectEventArgs<DicePoolViewModel>> DicePoolRemoved;
    public event EventHandler ColorSchemeChanged;

    private readonly List<DicePoolViewModel> m_dicePools = new List<DicePoolViewModel>();
    private ColorScheme m_colorScheme = new ColorScheme(System.Drawing.Color.White,
                                                        System.Drawing.Color.DimGray);

    public DiceRollViewModel()
    {
      m_originalDiceRollId = Guid.NewGuid();
    }

    public DiceRollViewModel( DiceRoll roll )
    {
      m_originalDiceRollId = roll.Id;
      Label = roll.Label;
      foreach( var dicePool in roll.DicePools )
      {
        // No event is raised while loading, since no handler can be attached during construction.
        AddDicePool( dicePool, false );
      }
      ImportDiceEvaluators( roll.Evaluators );
      ModifierTotal = roll.ModifierTotal;
    }

    public void BindToLabel( Control ctrl )
    {
      ctrl.Text = Label;
      // Text is copied to Label once the control validates, and label changes are pushed back;
      // both handlers compare first, so an equal value is not written again in either direction.
      ctrl.Validated += ( e, i ) =>
                        {
                          if (Label != ctrl.Text)
                          {
                            Label = ctrl.Text;
                          }
                        };
      LabelChanged += ( e, i ) =>
                      {
                        if( ctrl.Text != Label )
                        {
                          ctrl.Text = Label;
                        }
                      };
    }

    /// <summary>
    /// Each call builds a new DiceRoll from the current pools and rolls it.
    /// </summary>
    public DiceRollResult Roll()
    {
      var roll = GetDiceRoll();
      return roll.Roll();
    }

    private void AddDicePool( DicePool dicePool, bool fireEvent )
    {
      var dicePoolViewModel = new DicePoolViewModel( dicePool );
      m_dicePools.Add( dicePoolViewModel );
      if( fireEvent )
      {
        EventUtility.FireEventWithObject( DicePoolAdded, this, dicePoolViewModel );
      }
    }

    /// <summary>
    /// The die goes into a pool with the roll's current colour scheme, white and dim gray by
    /// default.
    /// </summary>
    public void PutDie(Die newDie)
    {
      AddDie(newDie, m_colorScheme);
    }

    public void AddDie( Die die, ColorScheme colorScheme )
    {
      DicePoolViewModel pool = SelectPool(die, colorScheme);

      // New pools start at 0, so the first die added makes the count 1.
      pool.IncrementDiceCount();
    }

    private DicePoolViewModel SelectPool(Die die, ColorScheme colorScheme)
    {
      // List order decides: the first matching pool wins.
      DicePoolViewModel pool = m_dicePools.Find
        (po => po.IsMatch(die, colorScheme));
      if (pool != null) return pool;

      // The pool is created with count 0 and the scheme's Copy(), and the added event fires before
      // the caller raises its count.
      DicePoolViewModel newPool = new DicePoolViewModel(0, die, colorScheme.Copy());
      m_dicePools.Add(newPool);

      EventUtility.FireEventWithObject(DicePoolAdded, this, newPool);

      return newPool;
    }

    public void RemoveDicePool(DicePoolViewModel pool)
    {
      // A pool not in the list is ignored without an event.
      if (!m_dicePools.Contains(pool)) return;

      m_dicePools.Remove(pool);

      EventUtility.FireEventWithObject(DicePoolRemoved, this, pool);
    }

    public ColorScheme ColorScheme
    {
      get
      {
        return m_colorScheme;
      }
      set
      {
        if (Equals(m_colorScheme, value)) return;
        m_colorScheme = value;
        FireChangedEvent(ColorSchemeChanged);
      }
    }

    public override Die Die
    {
      get
      {
        // With one die type the first pool's die is returned; otherwise the non-null die with most
        // sides wins, so d6 and d20 pools give the d20, ties keep the earlier pool, and no pools
        // gives null.
        if (IsSingleDieType)
        {
          return m_dicePools[0].Die;
        }
        else
        {
          Die maxDie = null;
          foreach (var modifierViewModel in m_dicePools)
          {
            if (modifierViewModel.Die != null && (maxDie == null || modifierViewModel.Die.SidesCount > maxDie.SidesCount))
            {
              maxDie = modifierViewModel.Die;
            }
          }
          return maxDie;
        }
      }
    }
    public bool IsSingleDieType
    {
      get
      {
        // No pools counts as not single and one pool as single; otherwise each die is compared
        // with the first non-null die, and any inequality means mixed types.
        if (m_dicePools.Count == 0) return false;
        if (m_dicePools.Count == 1) return true;
        Die die = null;
        foreach( var dicePoolViewModel in m_dicePools )
        {
          if( die == null )
          {
            die = dicePoolViewModel.Die;
          }
          else if( die != dicePoolViewModel.Die )
          {
            return false;
          }
        }
        return true;
      }
    }

    public int DicePoolCount
    {
      get
      {
        return m_dicePools.Count;
      }
    }

    public DiceRoll GetDiceRoll()
    {
      // The roll reuses the kept id and gets the default image before the pools, modifier, label
      // and evaluators are added.
      DiceRoll roll = new DiceRoll( m_originalDiceRollId );
      roll.Image = DiceRoll.DefaultImage;
      foreach( var dicePoolViewModel in m_dicePools )
      {
        roll.AddDicePool( dicePoolViewModel.GetDicePool() );
      }
      roll.ModifierTotal = ModifierTotal;
      roll.Label = Label;
      AddDiceEvaluatorsToRoller( roll );
      return roll;
    }

    /// <summary>
    /// Index i must be within 0 to DicePoolCount - 1.
    /// </summary>
    public DicePoolViewModel DicePoolAt( int i )
    {
      return m_dicePools[i];
    }

    /// <summary>
    /// This is the live list, not a snapshot.
    /// </summary>
    public IEnumerable<DicePoolViewModel> DicePools
    {
      get
      {
        return m_dicePools;
      }
    }
  }
}
