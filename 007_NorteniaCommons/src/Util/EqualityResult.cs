using System;
using System.Diagnostics.CodeAnalysis;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// A data type capturing the results of comparing two objects.
  /// </summary>
  [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Value type only used for one-off returns from methods.")]
  public struct EqualityResult
  {
    /// <summary>
    /// Returns a new equal result with no reason on each access.
    /// </summary>
    static public EqualityResult True
    {
      get
      {
        return new EqualityResult( true, null );
      }
    }

    /// <summary>
    /// Create an EqualityResult.
    /// </summary>
    /// <param name="isEqual">True if object are equal.</param>
    /// <param name="reasonForInequality">Some text that indicates the reason the objects are not equal.</param>
    public EqualityResult( bool isEqual, [CanBeNull] string reasonForInequality )
    {
      // The struct's default value has isEqual false and no reason.
      this.isEqual = isEqual;
      this.reasonForInequality = reasonForInequality;
    }

    private string reasonForInequality;
    private bool isEqual;

    /// <summary>
    /// A short sentence describing the reason the objects are not the same.
    /// Only meaningful if <see cref="IsEqual"/> is false.
    /// </summary>
    [Nullable]
    public string ReasonForInequality
    {
      get
      {
        return reasonForInequality;
      }
    }

    /// <summary>
    /// True if Equals test is true.
    /// </summary>
    public bool IsEqual
    {
      get
      {
        return isEqual;
      }
    }
  }
}
