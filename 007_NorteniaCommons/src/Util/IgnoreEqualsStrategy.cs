using Nortenia.Commons.Lang;
namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Strategy pattern that ignores the left and right hand side and returns true.
  /// </summary>
  public class IgnoreEqualsStrategy : IEqualsStrategy
  {
    public EqualityResult AreEqual( object lhs, object rhs )
    {
      // Nulls are also reported as equal.
      return new EqualityResult(true, null);
    }
  }
}
