/*
 * Action that sets one session participant's role by ID and, for an exclusive role, makes the
 * local participant give that role up. The role travels as its name string so that it serializes
 * through Json.NET. ExecAction parses the name back with RichEnum and changes nothing if the name
 * is not recognized.
 */
using Newtonsoft.Json;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.MessagingInterfaces;
using Nortenia.Commons.Lang;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain;
using SessionContext=Nortenia.CyvoBex.Domain.SessionContext;

namespace Nortenia.CyvoBex.Messaging.Actions
{
  /// <summary>
  /// Changes the role of a participant in the current session. When the role is exclusive,
  /// the local participant gives it up and becomes a player.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public class ChangeParticipantRole : AbstractUserAction
  {
    public const string Name = "ChangeParticipantRole";

    /// <summary>
    /// Json.NET builds instances through this constructor by matching JSON property names to
    /// parameter names. The other constructor passes the role's Name into it.
    /// </summary>
    [JsonConstructor]
    public ChangeParticipantRole(string participantId, string newRole, bool isExclusive, bool isLocallyInitiated)
      : base(Name, isLocallyInitiated, true)
    {
      ParticipantId = participantId;
      NewRole = newRole;
      IsExclusive = isExclusive;
    }

    public ChangeParticipantRole(string participantId, ParticipantRole newRole, bool isExclusive, bool isLocallyInitiated)
      : this(participantId, newRole.Name, isExclusive, isLocallyInitiated)
    {
    }

    public static void Register(IActionRegistrar registrar)
    {
      registrar.Register(Name, Deserialize);
    }

    [JsonProperty]
    public string NewRole { get; set; }
    [JsonProperty]
    public string ParticipantId { get; set; }
    /// <summary>
    /// The property is protected, but the JsonProperty attribute still makes Json.NET write it, and
    /// the constructor's isExclusive parameter reads it back.
    /// </summary>
    [JsonProperty]
    protected bool IsExclusive { get; set; }

    protected override void ExecAction()
    {
      ParticipantRole newRole = RichEnum<ParticipantRole>.Parse(NewRole, ParticipantRole.Unknown);
      // A role name that parses to Unknown makes the action do nothing.
      if (newRole == ParticipantRole.Unknown) return; // fail gracefully
      bool foundParticipant = false;
      foreach (Participant p in SessionContext.Current.Participants)
      {
        if (p.Id == ParticipantId)
        {
          p.Role = newRole;
          foundParticipant = true;
          // Only the first participant with a matching ID is changed.
          break;
        }
      }
      // Example: the action gives role R exclusively to participant P. On a client whose local
      // participant is not P but currently holds R, the local role becomes Player. Nothing more
      // happens if P was not found in the session.
      if (foundParticipant && IsExclusive && Participant.LocalParticipant.Id != ParticipantId)
      {
        if (Participant.LocalParticipant.Role == newRole)
        {
          Participant.LocalParticipant.Role = ParticipantRole.Player;
        }
      }
    }

    public override string Serialize()
    {
      return SerializeViaJson();
    }

    public static ChangeParticipantRole Deserialize(string serialized)
    {
      return Deserialize<ChangeParticipantRole>(serialized);
    }
  }
}
