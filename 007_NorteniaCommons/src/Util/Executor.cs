using System;

namespace Nortenia.Commons.Util
{
  public static class Executor
  {
    /// <summary>
    /// Execute an action and catch any exception. Suitable for UI error blockers. (i.e. at application/window startup). 
    /// </summary>
    /// <param name="action">The action to execute</param>
    public static void SafeExec( Action action )
    {
      try
      {
        action();
      }
      catch ( Exception )
      {

      }
    }
  }
}
