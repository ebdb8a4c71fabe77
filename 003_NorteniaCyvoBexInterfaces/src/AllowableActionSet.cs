/*
 * Wraps a list of action names and answers whether a given name is in it, using exact,
 * case-sensitive matching; a null list gives an empty set.
 */
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Interfaces
{
  public class AllowableActionSet
  {
    private readonly List<string> m_actionNames = new List<string>();

    public AllowableActionSet( IEnumerable<string> actionNames )
    {
      if( null == actionNames )
        return;

      m_actionNames.AddRange( actionNames );
    }

    public bool CanDo( string actionName )
    {
      return m_actionNames.Contains( actionName );
    }
  }
}
