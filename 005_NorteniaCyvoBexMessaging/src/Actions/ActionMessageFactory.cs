/*
 * Turns a user action into a string message: the payload is action.Serialize(), the sender is the
 * local participant ID, and the category and name come from the action.
 */
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Messaging.Actions
{
  public static class ActionMessageFactory
  {
    public static Message<string> ToMessage(AbstractUserAction action)
    {
      string serializedAction = action.Serialize();
      string sender = Participant.LocalParticipant.Id;
      return new Message<string>(sender, action.MessageCategory, action.ActionName, serializedAction);      
    }
  }
}
