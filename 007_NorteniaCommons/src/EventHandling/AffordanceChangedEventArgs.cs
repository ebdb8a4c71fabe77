/*
 * Event data holding the affordance changes passed to the constructor; AffordanceChanges returns
 * that same array, so edits made through either reference are shared.
 */
using System;

namespace Nortenia.Commons.EventHandling
{
  [Serializable]
  public class AffordanceChangedEventArgs<AffordanceT> : EventArgs
  {
    public AffordanceChangedEventArgs(
      params AffordanceT[] affordanceChanges )
    {
      m_affordanceChanges = affordanceChanges;
    }

    public AffordanceT[] AffordanceChanges
    {
      get
      {
        return m_affordanceChanges;
      }
    }
    private AffordanceT[] m_affordanceChanges;
  }
}
