namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Strategy pattern testing objects with <code>lhs == rhs</code>.
  /// </summary>
  public class SameEqualsStrategy : EqualsStrategy
  {
    protected override EqualityResult doEquals( object lhs, object rhs )
    {
      // The reason is attached even when the result is equal; check IsEqual first.
      return new EqualityResult(lhs == rhs, "not the same object");
    }
  }
}
