/*
 * Abstract base for presence actions; it uses the action name PresenceMessage and keeps the
 * participant ID it is given in a private field.
 */
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  public abstract class PresenceUpdated : AbstractUserAction
  {
    private readonly string m_participantId;
    private const string Name = "PresenceMessage";

    public PresenceUpdated(bool isLocallyInitiated, string participantId)
      : base(Name, isLocallyInitiated, true)
    {
      m_participantId = participantId;
    }
  }
}
