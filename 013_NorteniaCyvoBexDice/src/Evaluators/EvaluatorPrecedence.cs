using System;
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  /// <summary>
  /// This class represents the precendence policy used by evaluators.
  /// 
  /// The evaluation of dice is multipass, this class represents
  /// the chunks that the evaluation occurs in.
  /// </summary>
  public class EvaluatorPrecedence : IComparable<EvaluatorPrecedence>,
                                     IEquatable<EvaluatorPrecedence>
  {
    /// <summary>
    /// A list of all possible predefined evaluator sets.
    /// </summary>
    private static readonly Dictionary<int, EvaluatorPrecedence> LevelToInstance =
      new Dictionary<int, EvaluatorPrecedence>();

    /// <summary>
    /// Predefined evaluator precedence level for transformations
    /// that ensure that the DieResults are only present that need
    /// to be existant. i.e. they map multiple dice to a single die.
    /// </summary>
    public static readonly EvaluatorPrecedence EstablishDieResultSet = new EvaluatorPrecedence(0, "EstablishDieResultSet", false);

    /// <summary>
    /// Predefined evaluator precedence level for die transformations
    /// that can be followed by operations based on sets.
    /// </summary>
    public static readonly EvaluatorPrecedence DieLevelIndependent = new EvaluatorPrecedence(5, "DieLevelIndependent", false);

    /// <summary>
    /// Predefined evaluator precedence level for die transformations
    /// that involve aspects of a group of dice.
    /// </summary>
    public static readonly EvaluatorPrecedence DieLevelGroup = new EvaluatorPrecedence(10, "DieLevelGroup", false);

    /// <summary>
    /// Predefined evaluator precedence level for finishing touches.
    /// No other evaluators can come after these evaluators.
    /// An example would be to total the results.
    /// </summary>
    public static readonly EvaluatorPrecedence Finishing = new EvaluatorPrecedence(100, "Finishing", true);

    /// <summary>
    /// The level that defines this EvaluatorPrecedence relative to others.
    /// </summary>
    private readonly int m_level;

    /// <summary>
    /// Textual name of EvaluatorPrecedence.
    /// Mostly used for debugging purposes.
    /// </summary>
    private readonly string m_name;

    /// <summary>
    /// The evaluator passes are used to increase performance by reducing
    /// the number of passes through a DieRoll results. Normally any evaluator
    /// would need to get exclusive use of the DieRoll results.
    /// 
    /// If an evaluator is not exclusive then this means that the evaluator
    /// is capable of being executed at the same time as other evaluators.
    /// The passes are used to preallocate memory in advance for this case
    /// to mean the non-exclusive evaluators can safely make concurrent
    /// modifications without locks.
    /// </summary>
    private readonly bool m_isExclusiveWithinLevel;

    private EvaluatorPrecedence(int level, string name, bool isExclusiveWithinLevel)
    {
      m_level = level;
      m_name = name;
      m_isExclusiveWithinLevel = isExclusiveWithinLevel;
      // Each constructor call registers itself by level, so a second instance at an existing level
      // would replace the first in FromLevel.
      LevelToInstance[level] = this;
    }

    /// <summary>
    /// Obtain a predefined evaluator precendence based on a level value.
    /// </summary>
    /// <param name="level">the level value.</param>
    /// <returns>the EvaluatorPrecendence object.</returns>
    public static EvaluatorPrecedence FromLevel(int level)
    {
      // Any level other than 0, 5, 10 or 100 gives null.
      if (LevelToInstance.ContainsKey(level))
      {
        return LevelToInstance[level];
      }
      else
      {
        return null;
      }
    }

    #region Overrides of Object

    public override string ToString()
    {
      return string.Format("{0} ({1:d} - {2})", 
                           m_name, 
                           m_level, 
                           m_isExclusiveWithinLevel ? "exclusive" : "non-exclusive");
    }

    #endregion

    #region IComparable<EvaluatorPrecedence>

    public int CompareTo(EvaluatorPrecedence other)
    {
      // Orders by level alone, while Equals also compares name and exclusivity.
      return Level.CompareTo(other.Level);
    }

    #endregion

    #region IEquatable<EvaluatorPrecedence> Members

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <returns>
    /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
    /// </returns>
    public bool Equals(EvaluatorPrecedence other)
    {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(this, other)) return true;
      return other.m_level == m_level && Equals(other.m_name, m_name) &&
             other.m_isExclusiveWithinLevel.Equals(m_isExclusiveWithinLevel);
    }

    /// <summary>
    /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
    /// </summary>
    /// <returns>
    /// true if the specified object  is equal to the current object; otherwise, false.
    /// </returns>
    /// <param name="obj">The object to compare with the current object. </param><exception cref="T:System.NullReferenceException">The <paramref name="obj"/> parameter is null.</exception><filterpriority>2</filterpriority>
    public override bool Equals(object obj)
    {
      if (null == obj) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != typeof (EvaluatorPrecedence)) return false;
      return Equals((EvaluatorPrecedence) obj);
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    /// <filterpriority>2</filterpriority>
    public override int GetHashCode()
    {
      unchecked
      {
        int result = m_level;
        result = (result*397) ^ (m_name != null ? m_name.GetHashCode() : 0);
        result = (result*397) ^ m_isExclusiveWithinLevel.GetHashCode();
        return result;
      }
    }

    #endregion

    public static bool operator ==(EvaluatorPrecedence left, EvaluatorPrecedence right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(EvaluatorPrecedence left, EvaluatorPrecedence right)
    {
      return !Equals(left, right);
    }

    public static bool operator <(EvaluatorPrecedence left, EvaluatorPrecedence right)
    {
      // The ordering operators throw on a null left operand, unlike == and !=.
      return left.CompareTo(right) < 0;
    }

    public static bool operator >(EvaluatorPrecedence left, EvaluatorPrecedence right)
    {
      return left.CompareTo(right) > 0;
    }

    public static bool operator >=(EvaluatorPrecedence left, EvaluatorPrecedence right)
    {
      return left.CompareTo(right) >= 0;
    }

    public static bool operator <=(EvaluatorPrecedence left, EvaluatorPrecedence right)
    {
      return left.CompareTo(right) <= 0;
    }


    public int Level
    {
      get { return m_level; }
    }

    public string Name
    {
      get { return m_name; }
    }

    public bool IsExclusiveWithinLevel
    {
      get { return m_isExclusiveWithinLevel; }
    }
  }
}
