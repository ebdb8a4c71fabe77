/*
 * Drives the character module inside a ModuleScene the way the start program would: sheets, menus
 * and the participant selector are worked like a user works them, by finding their controls and
 * clicking them, and requests travel through the static event channels the program uses. A modal
 * dialog blocks the call that opens it, so WhenShown arms a timer beforehand that acts on the
 * dialog from inside its message loop. Handlers added to static channels are removed in finally
 * blocks so they cannot act in later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyvoBex.Tests.Storage;
using DevExpress.XtraEditors;
using Nortenia.CyvoBex.Characters;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.CommonInterfaces.EventHandling;
using Xunit;

namespace CyvoBex.Tests.Characters
{
  /// <summary>
  /// The character module plugged in as the start program does it, with the gallery and the
  /// portrait bar the start program gives its controller.
  /// </summary>
  public class CharacterTests
  {
    [Fact]
    public void CharacterIsCreatedThenEditedSavedAndTheEditsPropagated()
    {
      using( var scene = new ModuleScene() )
      {
        DomainObjectGallery gallery;
        var controller = scene.ConnectCharacters( out gallery );

        // Create: the sheet is a dialog; the user names the character and saves.
        WhenShown<CharacterForm2>( scene, sheet => Fill( sheet, "Aria" ) );
        var character = (Character)DomainObjectMediator.RequireFor( CyvoBexObjectTypeEnum.Character ).Create();
        Assert.Equal( "Aria", character.Name );
        // The new character belongs to the local participant the scene installed.
        Assert.Equal( scene.Me.Id, character.OwningParticipant.Id );

        // As the start program takes a created character in: saved, then added to the game.
        scene.Storage.Dao.Save( character );
        controller.AddCharacter( character );
        Assert.NotNull( gallery.FindGalleryItemByRef( character.Ref ) );

        // Edit: a double click on the portrait asks for the sheet; the user renames and saves.
        var edits = new List<DomainObjectEditedEventArgs>();
        EventHandler<DomainObjectEditedEventArgs> onEdited = ( sender, e ) => edits.Add( e );
        UserActionChannel.DomainObjectEdited += onEdited;
        try
        {
          // This request returns with the sheet open instead of blocking, so the sheet is looked
          // up among the open forms and filled directly rather than through WhenShown.
          EventChannelBroker.CharacterEventChannel.FireRequestedViewCharacter( this, character );
          Fill( scene.OpenForm<CharacterForm2>(), "Aria the Bold" );
        }
        finally
        {
          UserActionChannel.DomainObjectEdited -= onEdited;
        }

        Assert.Equal( "Aria the Bold", character.Name );
        // The rename must raise exactly one edit event; Single fails on none or on more than one.
        var edit = Assert.Single( edits );
        Assert.Same( character, edit.DomainObject );
        Assert.Contains( edit.PropertyChanges, change => change.Value == "Aria the Bold" );
        // A fresh ContextBroker is installed before reading back, so the name is checked through
        // Find under a new context rather than the one the edit ran in.
        ContextBroker.Current = new ContextBroker();
        Assert.Equal( "Aria the Bold", scene.Storage.Dao.Find<Character>( character.Ref ).Name );
      }
    }

    [Fact]
    public void CharacterWithAnEmptyNameIsSavedAndFoundAgain()
    {
      using( var storage = new StorageEnvironment() )
      {
        // The edge case: an empty name must come back as an empty string, not as null.
        var character = Character.NewCharacter( "" );
        storage.Dao.Save( character );
        ContextBroker.Current = new ContextBroker();
        Assert.Equal( "", storage.Dao.Find<Character>( character.Ref ).Name );
      }
    }

    [Fact]
    public void SheetOfACharacterControlledByAnotherIsRefused()
    {
      using( var scene = new ModuleScene() )
      {
        DomainObjectGallery gallery;
        scene.ConnectCharacters( out gallery );
        // Controlled by a participant other than the scene's local one, so viewing its sheet must
        // be refused.
        var theirs = new Character( Guid.NewGuid().ToString(), "Brom", "them" ) { ControllingParticipant = new Nortenia.CommonInterfaces.Identity<string>( "them", "Them" ) };

        EventChannelBroker.CharacterEventChannel.FireRequestedViewCharacter( this, theirs );

        // The refusal shows a message box instead; the scene's interceptor records its arguments
        // joined by "|", so the caption is followed by "|".
        Assert.Null( scene.OpenForm<CharacterForm2>() );
        Assert.Contains( scene.Messages, message => message.StartsWith( "Cannot View This Character|" ) );
      }
    }

    [Fact]
    public void PortraitMenuHandsControlToAnotherParticipantAndTakesTheCharacterOut()
    {
      using( var scene = new ModuleScene() )
      {
        DomainObjectGallery gallery;
        var controller = scene.ConnectCharacters( out gallery );
        var them = new Participant( new Nortenia.CommonInterfaces.Identity<string>( "them", "Them" ), ParticipantRole.Player, false );
        ( (SessionContext)ContextBroker.Current.SessionContext ).AddParticipants( scene.Me, them );
        var bar = new CharacterStatusControlBar();
        scene.Window.Controls.Add( bar );
        bar.SetGameContext( UIThemeController.Instance, scene.Game.Context, scene.Me );
        controller.CharacterStatusBar = bar;
        var character = Character.NewCharacter( "Aria" );
        scene.Game.AddDomainObject( character, true );
        // Adding the character to the game puts exactly one portrait panel on the bar; Single
        // fails otherwise.
        var panel = (CharacterPortraitPanel)bar.Controls.Cast<Control>().Single();
        Assert.Same( character, panel.Character );
        Assert.NotNull( gallery.FindGalleryItemByRef( character.Ref ) );

        // Assign: the user picks the other participant; the program carries out the action.
        EventHandler<ObjectEventArgs<IUserAction>> onAction = ( sender, e ) => e.Object.Exec();
        UserActionChannel.UserActionRequested += onAction;
        try
        {
          WhenShown<ParticipantSelectorDialog>( scene, dialog =>
            {
              dialog.SelectedParticipant = them.Identity;
              ( (Button)dialog.AcceptButton ).PerformClick();
            } );
          // The menu item opens the selector modally; the timer armed just above picks the other
          // participant and accepts.
          MenuItem( panel, UIResources.str_AssignCharacter_Caption ).PerformClick();
        }
        finally
        {
          UserActionChannel.UserActionRequested -= onAction;
        }
        Assert.Equal( "them", character.ControllingParticipant.Id );
        // Once control passes to another participant, the character's item leaves the gallery.
        Assert.Null( gallery.FindGalleryItemByRef( character.Ref ) );

        // The panel is still on the bar after the hand-over, so its Remove item can be used;
        // removing takes the character out of the game context and off the bar.
        MenuItem( panel, UIResources.str_Remove ).PerformClick();
        Assert.False( scene.Game.Context.Contains( character ) );
        Assert.Equal( 0, bar.CharacterCount );
      }
    }

    private static MenuItem MenuItem( Control control, string text )
    {
      // Looks the item up by caption; Single fails if the caption is missing or appears twice.
      return control.ContextMenu.MenuItems.Cast<MenuItem>().Single( item => item.Text == text );
    }

    /// <summary>Acts on the dialog of the given type once it is shown (dialogs block the caller).</summary>
    private static void WhenShown<T>( ModuleScene scene, Action<T> act ) where T : Form
    {
      // A Windows Forms timer ticks on the UI thread, also while a modal dialog runs its own
      // message loop, polling every 20 ms.
      var timer = new Timer { Interval = 20 };
      timer.Tick += ( sender, e ) =>
        {
          var dialog = scene.OpenForm<T>();
          // Keeps polling until a form of that type exists and is visible.
          if( null == dialog || !dialog.Visible ) return;
          // Disposed before acting so the action runs only once, even if it opens another dialog
          // or spans several ticks.
          timer.Dispose();
          act( dialog );
        };
      timer.Start();
    }

    /// <summary>Types the name into the sheet, leaves the field and presses Save.</summary>
    private static void Fill( CharacterForm2 sheet, string name )
    {
      // Searches all nested controls by name; exactly one field with this name must exist.
      var nameField = (TextEdit)sheet.Controls.Find( "m_ctrlName", true ).Single();
      nameField.Text = name;
      sheet.ValidateChildren();
      ( (SimpleButton)sheet.Controls.Find( "btnSave", true ).Single() ).PerformClick();
    }
  }
}
