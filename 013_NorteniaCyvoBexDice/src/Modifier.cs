/*
 * Holds one typed bonus or penalty. Its type and value are fixed at construction, while its
 * target, condition and description stay settable; Copy and Equals both cover all five values.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice
{
  /// <summary>
  /// A typed bonus or penalty; rollers add up the values unless their total was set explicitly.
  /// </summary>
  [Serializable]
  public class Modifier : ICopyable<Modifier>
  {
    private readonly string m_modifierType;
    private readonly int m_value;

    public Modifier(string modifierType, int value)
    {
      m_modifierType = modifierType;
      m_value = value;
    }

    public string ModifierType
    {
      get { return m_modifierType; }
    }

    public int Value
    {
      get { return m_value; }
    }

    public string AppliesTo { get; set; }

    public string Condition { get; set; }

    public string Description { get; set; }

    public Modifier Copy()
    {
      // The object initializer carries the three settable properties over, so the copy compares
      // equal to its source under Equals.
      return new Modifier(m_modifierType, m_value) {AppliesTo = AppliesTo, Condition = Condition, Description = Description};
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj)) return true;
      var other = obj as Modifier;
      if (null == other) return false;
      return other.m_value == m_value && Equals(other.m_modifierType, m_modifierType) && Equals(other.AppliesTo, AppliesTo) &&
             Equals(other.Condition, Condition) && Equals(other.Description, Description);
    }

    public override int GetHashCode()
    {
      // Only the value and type feed the hash, so modifiers that differ only in AppliesTo,
      // Condition or Description share a hash but are unequal. For example, value 2 with a null
      // type hashes to 2 * 397 ^ 0 = 794.
      return (m_value * 397) ^ (m_modifierType != null ? m_modifierType.GetHashCode() : 0);
    }
  }
}
