/*
 * Applies one of two actions to every die result of a roll, including spawned results, depending
 * on whether the selector picked that result. A null action is replaced by a no-op, so callers may
 * pass only the side they care about.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nortenia.CyvoBex.Dice.Evaluators
{
  internal class DieResultTransformer
  {
    private static readonly Action<DieResult> DoNothing = a => { };

    private readonly IDiceSelector m_selector;
    private readonly Action<DieResult> m_doToSelected;
    private readonly Action<DieResult> m_doToNotSelected;

    public DieResultTransformer(IDiceSelector selector, Action<DieResult> doToSelected, Action<DieResult> doToNotSelected)
    {
      m_selector = selector;
      m_doToNotSelected = doToNotSelected ?? DoNothing;
      m_doToSelected = doToSelected ?? DoNothing;
    }

    public void Apply(IEnumerable<DieResult> results)
    {
      // Materialized once, so the selector and the loop below walk the same results.
      DieResult[] dieResults = results.ToArray();

      List<DieResult> selectedResults = new List<DieResult>(m_selector.Select(dieResults));

      foreach( DieResult result in dieResults )
      {
        foreach( DieResult dieResult in result.DepthFirstEnumerator )
        {
          // Membership is judged against the selector's output, so a spawned result counts as
          // selected only if the selector itself returned it.
          if (selectedResults.Find(x => x == dieResult) != null)
          {
            m_doToSelected(dieResult);
          }
          else
          {
            m_doToNotSelected(dieResult);
          }
        }
      }
    }
  }
}
