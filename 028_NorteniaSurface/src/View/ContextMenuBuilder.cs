using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// Builds the context menu of the selected surface objects: each of their commands adds itself,
  /// as a plain item or, for colour edits, as a palette; or the menu an object declares itself.
  /// </summary>
  public class ContextMenuBuilder
  {
    private static readonly Color[] Palette =
      {
        Colors.White, Colors.WhiteSmoke, Colors.Silver, Colors.Gray, Colors.Black,
        Colors.DarkRed, Colors.Red, Colors.Orange, Colors.Gold, Colors.Yellow,
        Colors.DarkGreen, Colors.Green, Colors.DarkBlue, Colors.Blue, Colors.Purple, Colors.SaddleBrown
      };

    private readonly IList<ISurfaceObject> m_targets;
    private readonly IInputElement m_commandTarget;
    private readonly ContextMenu m_menu = new ContextMenu();

    public ContextMenuBuilder( IEnumerable<ISurfaceObject> targets, IInputElement commandTarget )
    {
      m_targets = targets.ToList();
      m_commandTarget = commandTarget;
    }

    /// <summary>
    /// Adds one item per distinct command of the targets.
    /// </summary>
    public ContextMenu Build()
    {
      var commands = m_targets.SelectMany( t => t.GetTypeSpecificCommands() ).Distinct().ToList();
      foreach( var command in commands )
      {
        var surfaceCommand = command as SurfaceObjectCommand;
        if( null != surfaceCommand ) surfaceCommand.AddToContextMenu( this );
        else AddCommand( command );
      }
      return m_menu;
    }

    /// <summary>
    /// The items an object declares for itself (IHaveContextMenu): buttons, sub-menus holding the
    /// items that name them as parent, and colour edits as palettes.
    /// </summary>
    public ContextMenu Build( IEnumerable<ContextMenuItemRef> itemRefs )
    {
      var items = new Dictionary<ContextMenuItemSpec, MenuItem>();
      foreach( var itemRef in itemRefs )
      {
        var spec = itemRef.Spec;
        var onValueChanged = itemRef.OnValueChanged;
        var onClick = itemRef.OnClick;
        var item = ContextMenuItemSpec.ItemKind.ColorEdit == spec.Kind
                     ? CreateColorEdit( spec.Caption, Colors.Transparent, color => onValueChanged( ColorUtility.ToWinForms( color ) ) )
                     : new MenuItem { Header = spec.Caption };
        if( null != onClick ) item.Click += ( s, e ) => onClick();
        if( null != itemRef.InitItem ) itemRef.InitItem( item );
        items[spec] = item;
        MenuItem parent;
        if( null != spec.Parent && items.TryGetValue( spec.Parent, out parent ) ) parent.Items.Add( item );
        else m_menu.Items.Add( item );
      }
      return m_menu;
    }

    public void AddCommand( RoutedCommand command )
    {
      var metaInfo = CommandRegistry.GetMetaInfo( command );
      m_menu.Items.Add( new MenuItem
                          {
                            Header = null != metaInfo ? metaInfo.Caption : command.Name,
                            ToolTip = null != metaInfo ? metaInfo.Hint : null,
                            Command = command,
                            CommandTarget = m_commandTarget
                          } );
    }

    /// <summary>
    /// A submenu of colour swatches; the current colour of the first target is checked, and
    /// choosing a swatch sets it on every target.
    /// </summary>
    public void AddColorEdit( string name, Func<ISurfaceObject, Color> getter, Action<ISurfaceObject, Color> setter )
    {
      var current = m_targets.Count > 0 ? getter( m_targets[0] ) : Colors.Transparent;
      m_menu.Items.Add( CreateColorEdit( name, current, chosen =>
                                                          {
                                                            foreach( var target in m_targets ) setter( target, chosen );
                                                          } ) );
    }

    private static MenuItem CreateColorEdit( string name, Color current, Action<Color> onChosen )
    {
      var item = new MenuItem { Header = name };
      foreach( var color in Palette )
      {
        var chosen = color;
        var swatch = new MenuItem
                       {
                         Header = new Rectangle { Width = 32, Height = 14, Fill = new SolidColorBrush( chosen ), Stroke = Brushes.Black },
                         IsCheckable = true,
                         IsChecked = chosen == current
                       };
        swatch.Click += ( s, e ) => onChosen( chosen );
        item.Items.Add( swatch );
      }
      return item;
    }
  }
}
