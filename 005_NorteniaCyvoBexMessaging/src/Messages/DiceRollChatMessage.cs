using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.MessagingInterfaces;

namespace Nortenia.CyvoBex.Messaging.Messages
{
  /// <summary>
  /// Posts a participant's dice roll result to the session: who rolled, the result and its text,
  /// shown by every participant, the roller included.
  /// </summary>
  public class DiceRollChatMessage : AbstractUserAction
  {
    /// <summary>
    /// The action name used for registration and passed to the base. Every participant must use the
    /// same value to receive these messages.
    /// </summary>
    public const string Name = "DiceRollChat";
    private readonly DiceRollChat m_chat;

    /// <summary>
    /// isLocallyInitiated is false for messages rebuilt from the wire by Deserialize.
    /// </summary>
    public DiceRollChatMessage( bool isLocallyInitiated, DiceRollChat chat )
      : base( Name, isLocallyInitiated, true )
    {
      m_chat = chat;
    }

    /// <summary>
    /// The local participant's own roll.
    /// </summary>
    public DiceRollChatMessage( DiceRollResult result )
      : this( true, new DiceRollChat
                      {
                        Persona = new PersonaData
                                    {
                                      PersonaType = PersonaTypeEnum.Self,
                                      DisplayName = Participant.LocalParticipant.Name,
                                      Participant = ParticipantConverter.ToData( Participant.LocalParticipant.Identity )
                                    },
                        Result = new DiceConverter().ToData( result ),
                        Description = result.ToString()
                      } )
    {
    }

    public static void Register( IActionRegistrar registrar )
    {
      // Maps Name to Deserialize, so incoming messages with this name become DiceRollChatMessage
      // instances.
      registrar.Register( Name, Deserialize );
    }

    protected override void ExecAction()
    {
      EventChannelBroker.ChatEventChannel.FireDiceRollChatReceived( this, m_chat );
    }

    public override string Serialize()
    {
      // Only the chat data is serialized; Deserialize must read back the same DiceRollChat type.
      return MessageSerializer.Serialize( m_chat );
    }

    public static DiceRollChatMessage Deserialize( string serialized )
    {
      return new DiceRollChatMessage( false, MessageSerializer.Deserialize<DiceRollChat>( serialized ) );
    }
  }
}
