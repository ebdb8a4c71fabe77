/*
 * Keeps a process-wide registry of routed commands, keyed by command Name, with display metadata
 * (caption, hint, icon) for each. Every SetupCommand overload ends in the one that takes a
 * CommandMetaInfo. That overload optionally adds an input gesture, then stores both the command
 * and its metadata. All, HasMetaInfo and GetMetaInfo read these static dictionaries back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;

namespace Nortenia.Commons.EventHandling
{
  public static class CommandRegistry
  {
    /// <summary>
    /// Both dictionaries share the same key, so registering a second command with an existing Name
    /// replaces the earlier command and its metadata together.
    /// </summary>
    private static readonly Dictionary<String, RoutedCommand> CommandsByName = new Dictionary<string, RoutedCommand>();
    private static readonly Dictionary<String, CommandMetaInfo> CommandMetaInfoByName = new Dictionary<string, CommandMetaInfo>();

    public static IEnumerable<RoutedCommand> All
    {
      get
      {
        foreach( var routedCommand in CommandsByName.Values )
        {
          yield return routedCommand;
        }
      }
    }

    public static bool HasMetaInfo( RoutedCommand command )
    {
      return CommandMetaInfoByName.ContainsKey( command.Name );
    }

    /// <summary>
    /// Returns null instead of throwing when no metadata is registered under the command's name.
    /// </summary>
    public static CommandMetaInfo GetMetaInfo( RoutedCommand command )
    {
      if( !HasMetaInfo( command ) )
      {
        return null;
      }

      return CommandMetaInfoByName[command.Name];
    }

    public static T SetupCommand<T>( String caption, String hint = null, Bitmap icon = null, InputGesture inputGesture = null ) where T : RoutedCommand, new()
    {
      return SetupCommand( new T(), caption, hint, icon, inputGesture );
    }

    public static T SetupCommand<T>( T command, String caption, String hint = null, Bitmap icon = null, InputGesture inputGesture = null ) where T : RoutedCommand
    {
      return SetupCommand( command, new CommandMetaInfo( caption, hint, icon ), inputGesture );
    }

    public static T SetupCommand<T>( T command, CommandMetaInfo metaInfo, InputGesture inputGesture = null ) where T : RoutedCommand
    {
      if( null != inputGesture )
      {
        // Add implicit gesture
        command.InputGestures.Add( inputGesture );
      }

      CommandsByName[command.Name] = command;
      CommandMetaInfoByName[command.Name] = metaInfo;

      return command;
    }
  }
}
