/*
 * Converts messages of one payload type to strings and back.
 */
namespace Nortenia.MessagingInterfaces
{
  public interface IMessagePackager<T>
    where T : class
  {
    string Package( Message<T> message );
    Message<T> Unpackage( string messageAsString );
  }
}
