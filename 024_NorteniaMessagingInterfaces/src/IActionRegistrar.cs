/*
 * Registers deserializers that turn a string into a user action type, under one action name or
 * under several names that share one deserializer.
 */
using System;
using Nortenia.CommonInterfaces.EventHandling;
namespace Nortenia.MessagingInterfaces
{
  public interface IActionRegistrar
  {
    void Register<ActionT>( string actionName, Func<string, ActionT> actionDeserializer ) where ActionT : class, IUserAction;
    void Register<ActionT>( string[] actionNames, Func<string, ActionT> actionDeserializer ) where ActionT : class, IUserAction;
  }
}
