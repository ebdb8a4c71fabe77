using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.UICommon.Events;

namespace Nortenia.CyvoBex.UICommon.Menus
{
  /// <summary>
  /// Rolls a number of dice like a given die, in its colours, and asks the chat to post the
  /// result.
  /// </summary>
  public class RollDieCommand
  {
    private readonly int m_count;

    public RollDieCommand( int count )
    {
      m_count = count;
    }

    public void Execute( DieInstance die )
    {
      var diceRoll = new DiceRoll( m_count, die.Die );
      // One pool of identical dice, so only pool 0 takes the die's colours.
      diceRoll.DicePoolAt( 0 ).ColorScheme = die.ColorScheme;
      DiceRollResult result = diceRoll.Roll();

      EventChannelBroker.ChatEventChannel.FireDiceRollResultMessageRequested( this, result );
    }
  }
}
