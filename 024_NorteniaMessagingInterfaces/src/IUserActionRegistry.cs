/*
 * Extends action registration with message action factories, added one at a time or in a batch,
 * and looks up the user action for a given message; registered factories are listed by string key.
 */
using System.Collections.Generic;
using Nortenia.CommonInterfaces.EventHandling;
namespace Nortenia.MessagingInterfaces
{
  public interface IUserActionRegistry : IActionRegistrar
  {
    void RegisterActionFactory( IMessageActionFactory actionFactory );
    void RegisterActionFactories( params IMessageActionFactory[] actionFactories );
    IUserAction GetAction<T>( Message<T> message ) where T : class;
    IEnumerable<KeyValuePair<string, IMessageActionFactory>> RegisteredActionFactories { get; }
  }
}
