using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  /// <summary>
  /// This action is run when a participant has indicated to the application that they
  /// have left a session.  No error occurs if the user is not found in the session.
  /// </summary>
  public class ParticipantLeft : AbstractUserAction
  {
    private readonly string m_participantId;

    public const string Name = "ParticipantLeft";

    public ParticipantLeft(bool isLocallyInitiated, string participantId)
      : base(Name, isLocallyInitiated, true)
    {
      MessageCategory = MessageCategoryEnum.ApplicationLevel; 
      m_participantId = participantId;
    }

    public static void Register(IActionRegistrar registrar)
    {
      registrar.Register(Name, Deserialize);
    }

    protected override void ExecAction()
    {
      // The participant is removed from the session before the leave is reported to the status
      // manager.
      ContextBroker.Current.SessionContext.RemoveParticipant(m_participantId);
      ParticipantStatusManager.Current.ReportLeave(m_participantId);
    }

    public override string Serialize()
    {
      // The payload is the raw participant id, with no JSON wrapping.
      return m_participantId;
    }

    public static ParticipantLeft Deserialize(string serialized)
    {
      string participantId = serialized;
      return new ParticipantLeft(false, participantId);
    }
  }
}
