/*
 * Edits one pool of identical dice: a count, a die and a colour scheme, plus the label, modifier
 * and evaluators inherited from DiceRollerViewModel. It can be built from a DicePool, and
 * GetDicePool turns the current state back into a new one. Setters raise their matching change
 * events through FireChangedEvent, and text controls bind by property name to DiceCount,
 * DieAsString and ModifierTotal. Each change of die rebuilds the list of allowable target values.
 * For DevExpress validation it flags a dice count below one as a warning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.UI;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Dice;
using DevExpress.XtraEditors.DXErrorProvider;
using Nortenia.WinControls.Bind;

namespace Nortenia.CyvoBex.DiceUX
{
  public class DicePoolViewModel
    :
        DiceRollerViewModel,
        IDXDataErrorInfo
  {
    public event EventHandler DiceCountChanged;
    public event EventHandler DieChanged;
    public event EventHandler ColorSchemeChanged;
    public event EventHandler DieAsStringChanged;

    private int m_diceCount;
    private readonly List<string> m_allowableTargetValues = new List<string>();
    private Die m_die;
    /// <summary>
    /// A new GUID for each instance tells apart pools that hold the same dice; it is not carried
    /// into GetDicePool.
    /// </summary>
    private readonly string m_instanceId = Guid.NewGuid().ToString();
    private ColorScheme m_colorScheme;

    private const string Highest = "highest";
    private const string Lowest = "lowest";

    public DicePoolViewModel()
    {
    }

    public DicePoolViewModel(int count, Die die)
      : this(count, die, null)
    {
    }

    /// <summary>
    /// Fields are set directly, so no change events fire here, and the target list has to be built
    /// explicitly because SetDie is bypassed.
    /// </summary>
    public DicePoolViewModel(int count, Die die, ColorScheme colorScheme)
    {
      m_diceCount = count;
      m_die = die;
      UpdateAllowableTargetValues();
      if (colorScheme != null)
      {
        m_colorScheme = colorScheme.Copy();
      }
    }

    /// <summary>
    /// Goes through the property setters and SetDie, so the target list is built; no handler can be
    /// attached yet to receive the events.
    /// </summary>
    public DicePoolViewModel(DicePool dicePool)
    {
      Label = dicePool.Label;
      ColorScheme = dicePool.ColorScheme;
      DiceCount = dicePool.DiceCount;
      SetDie(dicePool.Die);
      ModifierTotal = dicePool.ModifierTotal;
      ImportDiceEvaluators( dicePool.Evaluators );
    }

    public string InstanceId
    {
      get
      {
        return m_instanceId;
      }
    }

    internal DicePool GetDicePool()
    {
      // Each call builds a fresh DicePool from the current count, die, label, scheme, modifier and
      // evaluators.
      DicePool dicePool = new DicePool( m_diceCount, m_die );
      dicePool.Label = Label;
      dicePool.ColorScheme = m_colorScheme;
      dicePool.ModifierTotal = ModifierTotal;
      AddDiceEvaluatorsToRoller( dicePool );
      return dicePool;
    }

    public int DiceCount
    {
      get
      {
        return m_diceCount;
      }
      set
      {
        m_diceCount = value;
        FireChangedEvent(DiceCountChanged);
      }
    }

    public void BindTextToDiceCount( Control ctrl )
    {
      BindUtility.BindToText(ctrl, this, "DiceCount");
    }

    public string DieAsString
    {
      get
      {
        return m_die == null ? null : m_die.ToString();
      }
      set
      {
        // The TryParse result is not checked; whatever it writes to newDie goes to SetDie.
        Die newDie;
        Die.TryParse( value, out newDie );
        SetDie(newDie);
      }
    }

    public void BindTextToDieAsString( Control ctrl )
    {
      BindUtility.BindToText(ctrl, this, "DieAsString");
    }

    public override Die Die
    {
      get
      {
        return m_die;
      }
    }

    private void SetDie( Die die )
    {
      // Static Equals handles null on either side, and an unchanged die fires no events and keeps
      // the target list.
      if( Equals( m_die, die ) ) return;
      m_die = die;
      UpdateAllowableTargetValues();
      FireChangedEvent(DieChanged);
      FireChangedEvent(DieAsStringChanged);
    }

    /// <summary>
    /// The list always starts with "highest" and "lowest", then one "&lt;n&gt;s" entry per side; a
    /// six-sided die gives highest, lowest, 1s to 6s, and a null die gives only the first two.
    /// </summary>
    private void UpdateAllowableTargetValues()
    {
      m_allowableTargetValues.Clear();

      m_allowableTargetValues.Add( Highest );
      m_allowableTargetValues.Add( Lowest );

      if( m_die == null ) return;

      for( int i = 1; i <= m_die.SidesCount; i++ )
      {
        m_allowableTargetValues.Add( i + "s" );
      }
    }

    /// <summary>
    /// This is the live list, cleared and refilled in place when the die changes.
    /// </summary>
    public IEnumerable<string> AllowableTargetValues
    {
      get
      {
        return m_allowableTargetValues;
      }
    }

    public ColorScheme ColorScheme
    {
      get
      {
        return m_colorScheme;
      }
      set
      {
        if( !Equals( m_colorScheme, value ) )
        {
          m_colorScheme = value;
          FireChangedEvent(ColorSchemeChanged);
        }
      }
    }

    public void BindTextToModifierTotal(Control ctrl)
    {
      BindUtility.BindToText(ctrl, this, "ModifierTotal");
    }

    public void PutDie( Die newDie )
    {
      // A missing or different die replaces the pool's die and leaves the count alone; the same
      // die adds one, so a pool of 2 d6 given another d6 becomes 3 d6.
      if( m_die == null ||m_die != newDie )
      {
        SetDie(newDie);
      }
      else
      {
        DiceCount++;
      }
    }

    public bool IsMatch(Die die, ColorScheme colorScheme)
    {
      return ValueUtility.MatchesOrNoValue(m_die, die) && ValueUtility.MatchesOrNoValue(m_colorScheme, colorScheme);
    }

    /// <summary>
    /// Bypasses the DiceCount setter but raises the same DiceCountChanged event.
    /// </summary>
    public void IncrementDiceCount()
    {
      m_diceCount++;
      FireChangedEvent(DiceCountChanged);
    }
    
    /// <summary>
    /// Only DiceCount is checked; for any other property the info is left untouched.
    /// </summary>
    public void GetPropertyError(string propertyName, ErrorInfo info)
    {
      if (propertyName == "DiceCount")
      {
        IsValidDiceCount(info);
      }
    }

    /// <summary>
    /// A count below one, such as 0, sets a warning and returns false; otherwise info is left
    /// unchanged.
    /// </summary>
    private bool IsValidDiceCount(ErrorInfo info)
    {
      if (DiceCount < 1)
      {
        info.ErrorText = String.Format("Must have at least 1 die in the pool.");
        info.ErrorType = ErrorType.Warning;
        return false;
      }
      return true;
    }

    public void GetError(ErrorInfo info)
    {
      IsValidDiceCount(info);
    }
  }
}
