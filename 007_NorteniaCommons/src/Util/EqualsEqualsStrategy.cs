namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Strategy pattern testing objects with <code>lhs.Equals( rhs )</code>.
  /// </summary>
  public class EqualsEqualsStrategy : EqualsStrategy
  {
    protected override EqualityResult doEquals( object lhs, object rhs )
    {
      // Uses the lhs type's Equals override, so asymmetric overrides give results that depend on
      // argument order.
      return new EqualityResult(lhs.Equals (rhs), null);
    }
  }
}
