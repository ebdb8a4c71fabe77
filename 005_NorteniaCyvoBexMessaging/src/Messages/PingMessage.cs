/*
 * Liveness ping that carries a participant and its state and, when executed, reports both to
 * ParticipantStatusManager. It round-trips through Json.NET, and only Participant and State are
 * serialized.
 */
using Newtonsoft.Json;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.CyvoBex.Domain;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  /// <summary>
  /// Simple message for determining if another user is connected/listening.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public class PingMessage : AbstractUserAction
  {
    private readonly ParticipantState m_state;
    private readonly Participant m_participant;
    public const string Name = "PingMessage";

    /// <summary>
    /// The action is built as not locally initiated and passes false as the third base flag, where
    /// the other actions here pass true. Json.NET fills both get-only properties through this
    /// constructor by matching parameter names.
    /// </summary>
    [JsonConstructor]
    public PingMessage(Participant participant, ParticipantState state)
      : base(Name, false, false)
    {
      m_state = state;
      m_participant = participant;
    }

    [JsonProperty]
    public Participant Participant
    {
      get { return m_participant; }
    }

    [JsonProperty]
    public ParticipantState State
    {
      get { return m_state; }
    }

    public static void Register(IActionRegistrar registrar)
    {
      registrar.Register(Name, Deserialize);
    }

    protected override void ExecAction()
    {
      ParticipantStatusManager.Current.ReportPing(m_participant, m_state);
    }

    public override string Serialize()
    {
      return SerializeViaJson();
    }

    public static PingMessage Deserialize(string serialized)
    {
      return Deserialize<PingMessage>(serialized);
    }
  }
}
