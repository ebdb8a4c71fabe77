using System.Collections.Specialized;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  /// <summary>
  /// This is a base class for implementing a Dice evaluator fairly quickly.
  /// </summary>
  public abstract class BaseDiceEvaluator : IDiceEvaluator, IDiceRollComponent
  {
    private string m_name;
    private readonly EvaluatorPrecedence m_precedence;

    protected BaseDiceEvaluator(string name, EvaluatorPrecedence precedence)
    {
      m_name = name;
      m_precedence = precedence;
    }

    #region Overrides of Object

    /// <summary>
    /// Indicates whether this object and a specified object are equal.
    /// </summary>
    /// <returns>
    /// true if obj and this instance are the same type and represent the same value; otherwise, false.
    /// </returns>
    /// <param name="obj">Another object to compare to. </param>
    /// <filterpriority>2</filterpriority>
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj)) return true;
      if (null == obj) return false;
      return GetType() == obj.GetType();
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    /// <returns>
    /// A 32-bit signed integer that is the hash code for this instance.
    /// </returns>
    /// <filterpriority>2</filterpriority>
    public override int GetHashCode()
    {
      // Constant hash is consistent with type-only equality.
      return 0;
    }

    #endregion

    #region IDiceComponent Members

    /// <summary>
    /// name for class.
    /// </summary>
    public string Name
    {
      get { return m_name; }
    }

    #endregion

    #region IDiceEvaluator Members

    public EvaluatorPrecedence Precedence
    {
      get { return m_precedence; }
    }

    #endregion

    #region Overrides of Object

    public string GrammarString
    {
      get { return m_name; }
      // Subclasses can replace the grammar text, which also changes Name since both share one
      // field.
      protected set { m_name = value; }
    }

    public virtual string LeadingSeparator
    {
      get { return " "; }
    }

    #endregion

    public abstract IDiceEvaluator Copy();

    public abstract void EvaluateResult(IDiceRollResult result);

    protected virtual void AddEvaluatorSpecificProperties(StringDictionary props)
    {
    }

    /// <summary>
    /// Returns an empty set and never calls AddEvaluatorSpecificProperties, so overriding that
    /// alone adds nothing.
    /// </summary>
    public virtual StringDictionary GetProperties()
    {
      return new StringDictionary();
    }

    public virtual string[] ValuesToSelect
    {
      get { return null; }
    }

    public virtual int? CountToSelect
    {
      get { return null; }
    }
  }
}
