/*
 * Application exception for initialization failures, carrying a numeric error code along with its
 * message.
 */
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.ErrorHandling
{
  public class InitializationException : NorteniaApplicationException
  {
    public InitializationException( int code, string message )
      : base( code, message )
    {
    }
  }
}
