using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Dice.Selectors;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  /// <summary>
  /// This is the CountSuccess dice evaluator. It will examine all
  /// the results and any that were selected will have their contribution
  /// set to 1 whereas all non selected dice will have their contribution
  /// set to 0, the total is filled in as well with the total successes.
  /// </summary>
  [ObfuscationSafeName("CountSuccesses")]
  public class CountSuccessesDiceEvaluator : IDiceEvaluator, IDiceRollComponent
  {
    #region Member variables

    /// <summary>
    /// Constant for name of evaluator for use within the properties and grammar.
    /// </summary>
    private const string EvaluatorName = "CountSuccesses";

    /// <summary>
    /// These are the possible values of dice that selected for successes.
    /// </summary>
    private readonly IDiceSelector m_diceSelector;

    #endregion

    #region Constructors

    public CountSuccessesDiceEvaluator(IDiceSelector selector)
    {
      m_diceSelector = selector;
    }

    public CountSuccessesDiceEvaluator(params int[] successValues):
      this(new List<int>(successValues))
    {
    }

    /// <summary>
    /// Construct a new class with the specified successValues.
    /// </summary>
    /// <param name="successValues">the possible values for which a selected die is a success.</param>
    public CountSuccessesDiceEvaluator(IEnumerable<int> successValues):
      this(new SelectDiceMatchingValue(successValues))
    {
    }

    /// <summary>
    /// Extension constructor for a StringDictionary list of properties.
    /// Use to create an evaluator from a list of key value pairs, such as
    /// coming from an XML or text file.
    /// </summary>
    public CountSuccessesDiceEvaluator(StringDictionary props) : this(DiceSelectorBroker.GetSelector(props))
    {
    }

    #endregion

    #region Define Succesful results

    /// <summary>
    /// The selectors that have been found to indicate success.
    /// </summary>
    public IEnumerable<int> SuccessValues
    {
      // Throws an invalid cast when the selector is not a SelectDiceMatchingValue, as with
      // selectors built from properties; GrammarString depends on this.
      get { return ((SelectDiceMatchingValue) m_diceSelector).DieValues; }
    }

    #endregion

    #region Copy support

    /// <summary>
    /// Return a copy of this die.
    /// </summary>
    /// <returns>Return a copy of this die.</returns>
    public IDiceEvaluator Copy()
    {
      return new CountSuccessesDiceEvaluator(m_diceSelector.Copy());
    }

    #endregion

    #region IDiceComponent Members

    /// <summary>
    /// name for class.
    /// </summary>
    public string Name
    {
      get { return EvaluatorName; }
    }

    #endregion

    #region IDiceEvaluator Members

    public void EvaluateResult(IDiceRollResult result)
    {
      int successes = 0;
      // Contributions that earlier evaluators set to zero stay zero, so a dropped
      // die that matches does not count.
      foreach (DieResult dieResult in result.DieResultsDepthFirst)
      {
        dieResult.Contribution = dieResult.Contribution != 0 && m_diceSelector.Matches(dieResult) ? 1 : 0;
        successes += dieResult.Contribution;
      }

      // For faces 5, 6, 2 with successes 5 and 6, the total is 2.
      result.Total = successes;
    }

    public EvaluatorPrecedence Precedence
    {
      get
      {
        //This needs to executed last as it depends on the contribution factor of all the previous results
        return EvaluatorPrecedence.Finishing;
      }
    }

    public StringDictionary GetProperties()
    {
      StringDictionary props = new StringDictionary();
      m_diceSelector.AddProperties(props);

      return props;
    }

    public string[] ValuesToSelect
    {
      get { return m_diceSelector.ValuesToSelect; }
    }

    public int? CountToSelect
    {
      get { return m_diceSelector.CountToSelect; }
    }

    public string GrammarString
    {
      get { return string.Format("count successes {{ {0} }}", ArrayUtility.ToStringList(SuccessValues)); }
    }

    public string LeadingSeparator
    {
      get { return " "; }
    }

    #endregion
  }
}
