// MismatchedDieException: thrown by DicePool.Add, written from that caller; it was missing from
// the first commit.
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
