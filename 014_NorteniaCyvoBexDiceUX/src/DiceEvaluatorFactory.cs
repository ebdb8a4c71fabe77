/*
 * Maps evaluator type ids to functions that build their view models, so a caller can create a
 * fresh view model from a stored id. The table is filled once, in the constructor.
 */
namespace Nortenia.CyvoBex.DiceUX
{
  using System;
  using System.Collections.Generic;
  using Commons.Lang;

  class DiceEvaluatorFactory
  {
    private Dictionary<string, Func<DiceEvaluatorViewModel>> m_viewModelFactories;

    public DiceEvaluatorFactory()
    {
      LoadViewModelFactories();
    }

    private void LoadViewModelFactories()
    {
      m_viewModelFactories = new Dictionary<string, Func<DiceEvaluatorViewModel>>();
      // The keys are the ids the view models pass to their base, as "CountSuccesses" does. An id
      // missing here cannot be created.
      m_viewModelFactories["Drop"] = () => new DropDiceEvaluatorViewModel();
      m_viewModelFactories["Spawn"] = () => new SpawnDiceEvaluatorViewModel();
      m_viewModelFactories["Keep"] = () => new KeepDiceEvaluatorViewModel();
      m_viewModelFactories["Reroll"] = () => new RerollDiceEvaluatorViewModel();
      m_viewModelFactories["Sum"] = () => new SumDiceEvaluatorViewModel();
      m_viewModelFactories["CountSuccesses"] = () => new CountSuccessesDiceEvaluatorViewModel();
      m_viewModelFactories["SortHL"] = () => new SortHighToLowEvaluatorViewModel();
      m_viewModelFactories["SortLH"] = () => new SortLowToHighEvaluatorViewModel();
    }

    public DiceEvaluatorViewModel CreateViewModel( string evaluatorTypeId )
    {
      // Unknown ids throw InvalidStateException; each successful call returns a new instance.
      if( !m_viewModelFactories.ContainsKey( evaluatorTypeId ) )
      {
        throw new InvalidStateException( "DiceEvaluatorViewModel could not be constructed for evaluator type " + evaluatorTypeId );
      }

      var viewModelFactory = m_viewModelFactories[ evaluatorTypeId ];
      return viewModelFactory();
    }
  }
}
