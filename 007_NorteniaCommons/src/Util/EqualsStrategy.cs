using System;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// A Strategy-pattern implementation of equals testing, instead of using the builtin .Net
  /// object.Equals().
  /// </summary>
  public abstract class EqualsStrategy : IEqualsStrategy
  {
    /// <summary>
    /// Return EqualityResult stating whether the parameters are equal.
    /// </summary>
    /// <param name="lhs">Left hand side.</param>
    /// <param name="rhs">Right hand side.</param>
    /// <returns>EqualityResult indicating the the objects are equal; and a reason if they aren't.</returns>
    public virtual EqualityResult AreEqual( object lhs, object rhs )
    {
      // Two nulls are equal; a single null is unequal, with the reason saying which side is null;
      // doEquals only ever receives non-null arguments.
      if(lhs == null && rhs == null)
        return trueResult();
      else if(lhs == null && rhs != null)
        return falseBecause("lhs is null and rhs is not");
      else if (rhs == null && lhs != null)
        return falseBecause("lhs is non-null and rhs is null");
      else
        return doEquals(lhs, rhs);
    }

    /// <summary>
    /// Actually do the equality testing; both objects are guaranteed to be non-null.
    /// </summary>
    /// <param name="obj1">The left hand side.</param>
    /// <param name="obj2">The right hand side.</param>
    /// <returns><c>true</c> if they're equal; <c>false</c> if they aren't.</returns>
    protected abstract EqualityResult doEquals( object obj1, object obj2 );

    /// <summary>
    /// Return a trueResult().
    /// </summary>
    protected EqualityResult trueResult()
    {
      // An equal result carries no reason.
      return new EqualityResult(true, null);
    }

    /// <summary>
    /// Return an equality result of false with a message indicating the reason for false.
    /// </summary>
    /// <param name="reason">The short message describing why the lhs is not equal to the rhs.</param>
    protected EqualityResult falseBecause( string reason )
    {
      // The reason is for diagnostics only.
      return new EqualityResult(false, reason);
    }
  }
}
