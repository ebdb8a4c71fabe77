using System;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.UICommon.Events
{
  /// <summary>
  /// Requests for the chat: dice parts hand in roll results to be posted.
  /// </summary>
  public class ChatEventChannel
  {
    public event EventHandler<ObjectEventArgs<DiceRollResult>> DiceRollResultMessageRequested;

    public void FireDiceRollResultMessageRequested( object sender, DiceRollResult result )
    {
      DiceRollResultMessageRequested.FireEventWithObject( sender, result );
    }
  }
}
