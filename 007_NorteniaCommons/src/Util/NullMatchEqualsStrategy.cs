/*
 * Treats two objects as equal when both are null or both are non-null.
 */
using Nortenia.Commons.Lang;
namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Strategy pattern testing objects' nullity.
  /// </summary>
  public class NullMatchEqualsStrategy : IEqualsStrategy
  {
    public EqualityResult AreEqual( object lhs, object rhs )
    {
      // The reason text is attached even when equal.
      return new EqualityResult(
        (lhs == null && rhs == null)
        || (lhs != null && rhs != null), "must both be null or both non-null");
    }
  }
}
