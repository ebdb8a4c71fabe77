/*
 * Exposes the JSON action deserializer; each read of Json creates a new JsonActionDeserializer
 * instead of sharing one.
 */
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Messaging.Messages;

namespace Nortenia.CyvoBex.Messaging.Actions
{
  public static class ActionDeserializers
  {
    public static IActionDeserializer Json
    {
      get { return new JsonActionDeserializer();}
    }
  }
}
