using System;
using System.Runtime.Serialization;

namespace Nortenia.Commons.ErrorHandling
{
  /// <summary>
  /// Thrown when a password is required to perform an action on a resource.
  /// </summary>
  public class PasswordRequiredException : ApplicationException
  {
    public PasswordRequiredException( String message ) : base( message ) {}

    public PasswordRequiredException( String message, Exception innerException ) : base( message, innerException ) {}

    /// <summary>
    /// This serialization constructor restores only the state kept by the base class.
    /// </summary>
    protected PasswordRequiredException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}

    public PasswordRequiredException() : base() {}
  }
}
