using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.ErrorHandling
{
  /// <summary>
  /// Thrown when the user interface is displaying an inconsistent state (and following through on this
  /// inconsistency shoudl not be attempted).
  /// </summary>
  public class UserInterfaceInconsistencyException : NorteniaApplicationException
  {
    /// <summary>
    /// This has to be static because it runs inside the base constructor call, before the instance
    /// exists.
    /// </summary>
    private static string buildMessage( string message, string[] controlsInvolved )
    {
      // The result is the message followed by the control list in parentheses.
      return string.Format( "{0} (controls involved: {1})", message, ArrayUtility.ToStringList( controlsInvolved ) );
    }

    public UserInterfaceInconsistencyException( String message, params String[] controlsInvolved ):
      base( CommonsError.UI.USER_INTERFACE_INCONSISTENCY, buildMessage( message, controlsInvolved ) ) {}
  }
}
