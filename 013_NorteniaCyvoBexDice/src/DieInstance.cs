/*
 * Holds one die piece whose colour scheme and last result can change, raising LookChanged when the
 * colours are set and ResultChanged when a result is set or rolled. NumberColor and DieColor each
 * build a new ColorScheme and assign it through ColorScheme, so they raise LookChanged as well.
 * Both events are left out of serialization, and Copy assigns the result field directly, so
 * neither a deserialized instance nor a copy keeps any subscribers.
 */
using System;
using System.Drawing;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice
{
  /// <summary>
  /// One die piece: its kind, its colours and the face it last showed (null until rolled).
  /// </summary>
  [Serializable]
  public class DieInstance : ICopyable<DieInstance>
  {
    /// <summary>
    /// Subscribers are not written with the die, so after deserialization the event has none.
    /// </summary>
    [field: NonSerialized]
    public event EventHandler ResultChanged;
    [field: NonSerialized]
    public event EventHandler LookChanged;

    private readonly Die m_die;
    private ColorScheme m_colorScheme;
    private DieResult m_result;

    public DieInstance(Die die, ColorScheme colorScheme)
    {
      m_die = die;
      m_colorScheme = colorScheme;
    }

    public DieInstance(Die die, Color numberColor, Color dieColor)
      : this(die, new ColorScheme(numberColor, dieColor))
    {
    }

    public Die Die
    {
      get { return m_die; }
    }

    public ColorScheme ColorScheme
    {
      get { return m_colorScheme; }
      set
      {
        m_colorScheme = value;
        EventUtility.FireEvent(LookChanged, this, EventArgs.Empty);
      }
    }

    public Color NumberColor
    {
      get { return m_colorScheme.Foreground; }
      // Reads the current scheme, so the scheme must be set before either colour setter is used.
      set { ColorScheme = new ColorScheme(value, m_colorScheme.Background); }
    }

    public Color DieColor
    {
      get { return m_colorScheme.Background; }
      set { ColorScheme = new ColorScheme(m_colorScheme.Foreground, value); }
    }

    public DieResult Result
    {
      get { return m_result; }
      set
      {
        m_result = value;
        EventUtility.FireEvent(ResultChanged, this, EventArgs.Empty);
      }
    }

    public void Roll()
    {
      // Goes through the property so ResultChanged fires.
      Result = m_die.Roll();
    }

    public DieInstance Copy()
    {
      // The initializer writes the field directly, so building the copy raises no event.
      return new DieInstance(m_die, m_colorScheme == null ? null : m_colorScheme.Copy()) {m_result = m_result == null ? null : m_result.Copy()};
    }

    /// <summary>
    /// Equal when die, colours and the shown face match.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj)) return true;
      var other = obj as DieInstance;
      if (null == other) return false;
      // DieResult compares by reference, so the results are compared by face value; Contribution
      // and display text are ignored.
      return Equals(other.m_die, m_die) && Equals(other.m_colorScheme, m_colorScheme) &&
             (null == m_result ? null == other.m_result : null != other.m_result && other.m_result.Value == m_result.Value);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        int hash = m_die != null ? m_die.GetHashCode() : 0;
        hash = (hash * 397) ^ (m_colorScheme != null ? m_colorScheme.GetHashCode() : 0);
        // Hashes the result's face value to match Equals.
        return (hash * 397) ^ (m_result != null ? m_result.Value : 0);
      }
    }
  }
}
