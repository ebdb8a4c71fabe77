using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.UICommon.Events
{
  /// <summary>
  /// Requests for the chat: dice parts hand in roll results to be posted, and the roll results
  /// posted to the session, each participant's own included, come out to be shown.
  /// </summary>
  public class ChatEventChannel
  {
    public event EventHandler<ObjectEventArgs<DiceRollResult>> DiceRollResultMessageRequested;
    public event EventHandler<ObjectEventArgs<DiceRollChatData>> DiceRollChatReceived;

    public void FireDiceRollResultMessageRequested( object sender, DiceRollResult result )
    {
      DiceRollResultMessageRequested.FireEventWithObject( sender, result );
    }

    public void FireDiceRollChatReceived( object sender, DiceRollChatData chat )
    {
      DiceRollChatReceived.FireEventWithObject( sender, chat );
    }
  }
}
