using System;

namespace Nortenia.Commons.ErrorHandling
{
  /// <summary>
  /// Thrown when a resource was assigned a non-unique value for some typically
  /// unique property (e.g. primary key).
  /// </summary>
  public class NonUniqueResourceException : ApplicationException
  {
    /// <summary>
    /// For example, ("Duplicate key.", "42") gives the message "Duplicate key. Provided value:
    /// '42'".
    /// </summary>
    public NonUniqueResourceException( String message, String value ) : base( string.Format( "{0} Provided value: '{1}'", message, value ) ) {}
  }
}
