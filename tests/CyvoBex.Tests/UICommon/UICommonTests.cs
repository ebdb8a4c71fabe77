using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.WinControls.DevExpressExtensions;
using Xunit;

namespace CyvoBex.Tests.UICommon
{
  [CollectionDefinition( "UICommon", DisableParallelization = true )]
  public class UICommonCollection
  {
  }

  /// <summary>
  /// Not run in parallel with other classes: the drop test swaps ContextBroker.Current.
  /// </summary>
  [Collection( "UICommon" )]
  public class UICommonTests
  {
    [Fact]
    public void ThemeIsSwitchedByIdAndUnknownIdsFallBackToTheDefault()
    {
      var dark = new UITheme( "Dark", null );
      var controller = new UIThemeController( UITheme.Default, dark );
      var raised = new List<UITheme>();
      controller.ThemeChanged += ( sender, e ) => raised.Add( e.Object );

      controller.SetThemeById( "Dark" );
      controller.SetThemeById( "Dark" );
      Assert.Same( dark, controller.CurrentTheme );
      controller.SetThemeById( "no such theme" );
      Assert.Same( UITheme.Default, controller.CurrentTheme );
      Assert.Equal( new[] { dark, UITheme.Default }, raised );
    }

    [Fact]
    public void DroppedCharacterIsTakenFromTheDataOrResolvedFromItsReference()
    {
      var character = new Character( "c1", "Aria", "p1" );
      var role = CyvoBexUXRoleType.CharacterStatusBar;
      var dispatcher = CyvoBexObjectDispatcher.Current;

      // From the portrait bar: the object itself rides along.
      var fromBar = new DataObject();
      fromBar.SetData( Character.TypeName, character );
      fromBar.SetData( typeof( DomainObjectRef ).Name, character.Ref );
      var barDrop = Drag( fromBar, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link );
      dispatcher.OnDragEnter( barDrop, role );
      Assert.Equal( DragDropEffects.Move, barDrop.Effect );
      Assert.Same( character, dispatcher.ExtractDroppedData<Character>( barDrop, role ) );

      // From a gallery: only the reference, resolved through the game context.
      var fromGallery = new DataObject();
      fromGallery.SetData( typeof( DomainObjectRef ).Name, character.Ref );
      var galleryDrop = Drag( fromGallery, DragDropEffects.Copy | DragDropEffects.Link | DragDropEffects.Scroll );
      IContextBroker previous = ContextBroker.Current;
      try
      {
        var game = new Game();
        game.Context.AddDomainObject( character );
        ContextBroker.Current = new ContextBroker { Game = game };
        dispatcher.OnDragEnter( galleryDrop, role );
        Assert.Equal( DragDropEffects.Copy, galleryDrop.Effect );
        Assert.Same( character, dispatcher.ExtractDroppedData<Character>( galleryDrop, role ) );
      }
      finally
      {
        ContextBroker.Current = previous;
      }

      // Anything else is refused.
      var other = new DataObject();
      other.SetData( typeof( DomainObjectRef ).Name, new DomainObjectRef( "Map", CyvoBexObjectTypeEnum.Map.ToString(), "m1" ) );
      var otherDrop = Drag( other, DragDropEffects.Copy );
      dispatcher.OnDragEnter( otherDrop, role );
      Assert.Equal( DragDropEffects.None, otherDrop.Effect );
    }

    [Fact]
    public void GalleryHoldsOneItemPerObject()
    {
      using( var ribbon = new RibbonControl() )
      {
        var barItem = GalleryUtility.CreateResourceGallery( "gallery", "Handouts", -1, 18, 42, 150, null );
        var gallery = new DomainObjectGallery( ribbon, barItem, CyvoBexObjectTypeEnum.Character );
        var character = new Character( "c1", "Aria", "p1" );
        var shareable = new ShareableDomainObject( character ) { Caption = "Aria", ResolvedObject = character };

        Assert.True( gallery.Add( shareable ) );
        Assert.False( gallery.Add( new ShareableDomainObject( character ) ) );
        Assert.Same( shareable, gallery.FindGalleryItemByRef( character.Ref ).ShareableObject );
        Assert.Single( GalleryUtility.GetGroup( barItem.Gallery.Groups, null ).Items );

        gallery.Remove( character.Ref );
        Assert.Null( gallery.FindGalleryItemByRef( character.Ref ) );
        Assert.Empty( GalleryUtility.GetGroup( barItem.Gallery.Groups, null ).Items );
      }
    }

    private static DragEventArgs Drag( IDataObject data, DragDropEffects allowed )
    {
      return new DragEventArgs( data, 0, 0, 0, allowed, DragDropEffects.None );
    }
  }
}
