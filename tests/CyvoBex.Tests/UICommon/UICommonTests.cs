/*
 * Checks how the object dispatcher handles drops on the character status bar role: OnDragEnter
 * sets the drag effect and ExtractDroppedData returns the character. A drop carrying the character
 * itself must get Move and return that same instance. A drop carrying only its reference must get
 * Copy and resolve through the current game context. A map reference must get None.
 */
using System.Windows.Forms;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.GameRooms;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Xunit;

namespace CyvoBex.Tests.UICommon
{
  public class UICommonTests
  {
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
      // ContextBroker.Current is shared static state, so the earlier broker is saved here and
      // restored in finally even when an assertion throws.
      IContextBroker previous = ContextBroker.Current;
      try
      {
        var game = new Game();
        // The reference-only drop depends on the character being registered in this game's
        // context, as Assert.Same then checks.
        game.Context.AddDomainObject( character );
        ContextBroker.Current = new ContextBroker { Game = game };
        dispatcher.OnDragEnter( galleryDrop, role );
        // Move is not among the allowed effects here, so Copy is the expected result.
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

    private static DragEventArgs Drag( IDataObject data, DragDropEffects allowed )
    {
      // The key state and both coordinates are zero, and the effect starts at None, so each
      // assertion sees only what OnDragEnter set.
      return new DragEventArgs( data, 0, 0, 0, allowed, DragDropEffects.None );
    }
  }
}
