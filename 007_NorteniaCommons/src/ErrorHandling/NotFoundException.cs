using System;

namespace Nortenia.Commons.ErrorHandling
{
  /// <summary>
  /// Thrown when a resource can't be loaded.
  /// </summary>
  [ Serializable ]
  public class NotFoundException : ApplicationException
  {
    /// <summary>
    /// The message is used as is. The key overload adds " Key: '...'" after it.
    /// </summary>
    public NotFoundException( String message ) : base( message ) {}

    /// <summary>
    /// Ctor
    /// </summary>
    /// <param name="message">Inherited message that describes the error.</param>
    /// <param name="key">Key for the item that could not be found.</param>
    public NotFoundException( String message, string key ) : base( string.Format( "{0} Key: '{1}'", message, key ) ) {}
  }
}
