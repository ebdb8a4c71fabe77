using System;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// An strategy that tests the ToString of the objects.
  /// </summary>
  public class ToStringEqualsStrategy : EqualsStrategy
  {
    protected override EqualityResult doEquals( object lhs, object rhs )
    {
      // The comparison is ordinal and case-sensitive on ToString output.
      return new EqualityResult( (lhs.ToString().Equals( rhs.ToString() )), "ToString is different");
    }
  }
}
