using System;
using Nortenia.Commons.Lang;

namespace Nortenia.CyvoBex.Dice
{
  /// <summary>
  /// A die of another kind or colour was added to a dice pool.
  /// </summary>
  [Serializable]
  public class MismatchedDieException : InvalidStateException
  {
    public MismatchedDieException(string message)
      : base(message)
    {
    }
  }
}
