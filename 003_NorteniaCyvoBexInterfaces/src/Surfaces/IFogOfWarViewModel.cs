/*
 * View model for the fog-of-war layer of a surface, holding its zones, the look of zone borders,
 * the display mode and the enabled, active and shown flags. Methods prefixed User report edits
 * made in the UI: turning fog on or off, changing zone bounds, revealing or toggling zones given
 * as UI elements, adding polygon or rectangle zones, and removing a zone. ZoneAdded, ZoneRemoved
 * and Invalidated tell listeners about zone and display changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Nortenia.Commons.Wpf.Shapes;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  public interface IFogOfWarViewModel : ISurfaceLayerViewModel, INotifyPropertyChanged
  {
    int ZoneBorderThickness { get; set; }
    Color ZoneBorderColor { get; set; }
    IEnumerable<IZoneViewModel> Zones { get; }
    bool ShowZoneBorders { get; set; }
    FogDisplayEnum FogDisplay { get; set; }
    bool IsFogShown { get; }
    bool IsFogLayerActive { get; set; }
    bool IsFogEnabled { get; set; }
    void UserChangedIsFogEnabled( bool isFogEnabled );
    void UserChangedZoneBounds( string zoneId, Rect bounds );
    void UserSetZoneIsRevealed( bool isRevealed, params FrameworkElement[] elements );
    void UserToggledZoneIsRevealed( List<FrameworkElement> element, bool actOnOverlappingRegions );
    void UserToggledZoneIsRevealed( FrameworkElement element );
    void UserAddedZonePolygon( EditablePolygon polygon );
    void UserAddedRectangularZone( EditableRectangle rect );
    void UserRemovedZone( IZoneViewModel zoneViewModel );

    event EventHandler Invalidated;
    event EventHandler<ObjectEventArgs<string>> ZoneRemoved;
    event EventHandler<ObjectEventArgs<IZoneViewModel>> ZoneAdded;
  }
}
