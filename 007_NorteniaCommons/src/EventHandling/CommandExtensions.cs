/*
 * Extension methods that read a RoutedCommand's caption, icon and checkable flag from the metadata
 * CommandRegistry holds for it.
 */
using System.Drawing;
using System.Windows.Input;

namespace Nortenia.Commons.EventHandling
{
  public static class CommandExtensions
  {
    public static string Caption(this RoutedCommand command)
    {
      return command.MetaInfo().Caption;
    }

    /// <summary>
    /// Returns null, without calling MetaInfo, when the command has no registered metadata or its
    /// metadata has no icon.
    /// </summary>
    public static Bitmap IconImage( this RoutedCommand command )
    {
      return command.HasIconImage() ? command.MetaInfo().Icon : null;
    }

    public static bool HasIconImage( this RoutedCommand command )
    {
      return command.HasMetaInfo() && command.MetaInfo().Icon != null;
    }

    /// <summary>
    /// A command with no registered metadata counts as not checkable.
    /// </summary>
    public static bool IsCheckable( this RoutedCommand command )
    {
      return command.HasMetaInfo() && command.MetaInfo().IsCheckable;
    }

    public static bool HasMetaInfo( this RoutedCommand command )
    {
      return CommandRegistry.HasMetaInfo( command );
    }

    public static CommandMetaInfo MetaInfo( this RoutedCommand command )
    {
      return CommandRegistry.GetMetaInfo( command );
    }
  }
}
