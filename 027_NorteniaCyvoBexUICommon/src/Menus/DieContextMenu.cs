using System.Windows.Forms;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.UICommon.Menus
{
  /// <summary>
  /// The context menu of a die shown outside the play surface: roll it, or roll 1 to 10 like it.
  /// </summary>
  public static class DieContextMenu
  {
    public static ContextMenu ForWinForms( DieInstance die )
    {
      var rollMultiple = new MenuItem( "Roll Multiple" );
      for( int count = 1; count <= 10; count++ )
      {
        rollMultiple.MenuItems.Add( CreateRollItem( "Roll " + count, count, die ) );
      }
      return new ContextMenu( new[] { CreateRollItem( "Roll", 1, die ), rollMultiple } );
    }

    private static MenuItem CreateRollItem( string text, int count, DieInstance die )
    {
      return new MenuItem( text, ( sender, e ) => new RollDieCommand( count ).Execute( die ) );
    }
  }
}
