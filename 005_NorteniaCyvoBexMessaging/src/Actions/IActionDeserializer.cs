/*
 * Declares a contract that turns a serialized string into the requested user-action type.
 */
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Messaging.Actions
{
  public interface IActionDeserializer
  {
    ActionT Deserialize<ActionT>( string serialized ) where ActionT : class, IUserAction;
  }
}
