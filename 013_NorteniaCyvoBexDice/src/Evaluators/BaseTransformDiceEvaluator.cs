/*
 * Provides the shared machinery for evaluators that change die contributions according to a
 * selector. The selector constructor wraps the selector and two per-die actions in a
 * DieResultTransformer. EvaluateResult runs that transformer over the roll's die results and then
 * calls the PostTransform hook. Subclasses supply the actions, Copy and any extra properties, and
 * GetProperties writes the selector's keys before the subclass's. Equality and hashing combine
 * runtime type, name and selector.
 */
using System;
using System.Collections.Specialized;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Dice.Selectors;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  /// <summary>
  /// Base class for a TransformerDiceEvaluator
  /// such as Keep, Drop etc.
  /// </summary>
  public abstract class BaseTransformDiceEvaluator : IDiceEvaluator, IDiceRollComponent
  {
    private readonly IDiceSelector m_selector;

    private enum Keys
    {
      Name
    }

    private readonly DieResultTransformer m_transformer;
    private readonly string m_name;

    /// <summary>
    /// doToSelected runs on each result the selector picked and doToNotSelected on every other
    /// result; either may be null, in which case the transformer does nothing for that group.
    /// </summary>
    protected BaseTransformDiceEvaluator(string name, IDiceSelector selector, Action<DieResult> doToSelected,
                                         Action<DieResult> doToNotSelected)
    {
      m_name = name;
      m_selector = selector;
      m_transformer = new DieResultTransformer(selector, doToSelected, doToNotSelected);
    }

    protected BaseTransformDiceEvaluator(StringDictionary props)
    {
      PropertyReader pr = PropertyReader.FromStringDictionary(props);
      m_name = pr.GetStringValue(Keys.Name);
    }

    protected static IDiceSelector GetSelector(StringDictionary props)
    {
      return DiceSelectorBroker.GetSelector(props);
    }

    #region Equals override

    public bool Equals(BaseTransformDiceEvaluator other)
    {
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Requires the same runtime type, so two different subclasses with equal name and selector
      // are not equal.
      if (!Equals(other.GetType(), GetType())) return false;
      if (!Equals(other.m_name, m_name)) return false;
      if (!Equals(other.m_selector, m_selector)) return false;
      return true;
    }


    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      if (ReferenceEquals(this, obj)) return true;
      if (obj.GetType() != GetType()) return false;
      return Equals((BaseTransformDiceEvaluator) obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // unchecked lets the multiplication wrap instead of throwing on overflow; equal name and
        // selector always give equal hashes, matching Equals.
        return (m_name.GetHashCode()*397) ^ m_selector.GetHashCode();
      }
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

    protected IDiceSelector DiceSelector
    {
      get { return m_selector; }
    }

    public string[] ValuesToSelect
    {
      get { return m_selector.ValuesToSelect; }
    }

    public int? CountToSelect
    {
      get { return m_selector.CountToSelect; }
    }

    #region Overrides of Object

    public virtual string GrammarString
    {
      // For example, name "drop" with a selector whose GrammarString is "1s, 6s" gives "drop 1s,
      // 6s".
      get { return string.Format("{0} {1}", m_name, m_selector.GrammarString); }
    }

    public virtual string LeadingSeparator
    {
      get { return " "; }
    }

    #endregion

    #region IDiceEvaluator Members

    public void EvaluateResult(IDiceRollResult result)
    {
      // The transform runs before PostTransform, so the hook sees the contributions already
      // changed.
      m_transformer.Apply(result.DieResults);
      PostTransform(result);
    }

    protected virtual void PostTransform(IDiceRollResult result)
    {
    }

    public virtual EvaluatorPrecedence Precedence
    {
      // DieLevelGroup (level 10) places these after DieLevelIndependent (5) and before Finishing
      // (100), so finishing evaluators that total contributions see the changes.
      get { return EvaluatorPrecedence.DieLevelGroup; }
    }

    public StringDictionary GetProperties()
    {
      StringDictionary properties = new StringDictionary();
      // Selector keys are written first, so a key the subclass also writes takes the subclass's
      // value.
      m_selector.AddProperties(properties);
      AddEvaluatorSpecificProperties(properties);
      return properties;
    }

    #endregion

    /// <summary>
    /// Recurses through SpawnedResults, so zeroing a die also zeroes every result it spawned,
    /// however deep.
    /// </summary>
    protected static void SetContributionOfResultAndChildren(DieResult dieResult, int value)
    {
      dieResult.Contribution = value;
      foreach (DieResult result in dieResult.SpawnedResults)
      {
        SetContributionOfResultAndChildren(result, value);
      }
    }

    public abstract IDiceEvaluator Copy();

    protected abstract void AddEvaluatorSpecificProperties(StringDictionary props);
  }
}
