/*
 * Turns a message into a user action and exposes a message name alongside.
 */
using Nortenia.CommonInterfaces.EventHandling;
namespace Nortenia.MessagingInterfaces
{
  public interface IMessageActionFactory
  {
    string MessageName { get; }
    IUserAction ActionFromData<T>( Message<T> message ) where T : class;
  }
}
