/*
 * Action run when a participant joins: it adds them to the session context and then, depending on
 * who is host, sends them the session or introduces the local participant to them. The joiner
 * travels as ParticipantData converted through ParticipantConverter, and a deserialized action is
 * always marked as not locally initiated.
 */
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  /// <summary>
  /// This action is run when a participant has indicated to the application that they
  /// have joined a session.
  /// </summary>
  public class ParticipantJoined : AbstractUserAction
  {
    private readonly Participant m_participant;
    public const string Name = "ParticipantJoined";

    public ParticipantJoined(bool isLocallyInitiated, Participant participant) : base(Name, isLocallyInitiated, true)
    {
      MessageCategory = MessageCategoryEnum.ApplicationLevel;
      m_participant = participant;
    }

    public static void Register(IActionRegistrar registrar)
    {
      registrar.Register(Name, Deserialize);
    }
    protected override void ExecAction()
    {
      ContextBroker.Current.SessionContext.AddJoiningParticipant(m_participant);

      // Three cases are checked in order. If the joiner is the local participant, there is only a
      // debug log. If the local participant hosts, the joiner gets the session context. If the
      // joiner hosts, the local participant introduces itself. Two peers that are not hosts
      // exchange nothing here.
      if (Equals(m_participant.Id, Participant.LocalParticipant.Id))
      {
        Logger.LogDebugFormat("We've met the joining participant, and it is us.");
      }
      else if (Participant.LocalParticipant.IsHost)
      {
        SessionMessageUtility.SendSessionContext(m_participant);
      }
      else if (m_participant.IsHost)
      {
        SessionMessageUtility.SendSelfIntroduction(m_participant);
      }
    }

    public override string Serialize()
    {
      ParticipantData data = ParticipantConverter.ToData(m_participant);
      return MessageSerializer.Serialize(data);
    }

    public static ParticipantJoined Deserialize(string serialized)
    {
      ParticipantData data = MessageSerializer.Deserialize<ParticipantData>(serialized);
      Participant p = ParticipantConverter.FromData(data);
      return new ParticipantJoined(false, p);
    }
  }
}
