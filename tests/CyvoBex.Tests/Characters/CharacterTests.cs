using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Characters;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.WinControls.DevExpressExtensions;
using Xunit;

namespace CyvoBex.Tests.Characters
{
  /// <summary>
  /// The character controller as CharacterModule.ConnectToUI makes it, with the gallery and the
  /// portrait bar the start program gives it.
  /// </summary>
  public class CharacterTests
  {
    [Fact]
    public void CharacterIsCreatedThenEditedSavedAndTheEditsPropagated()
    {
      using( var scene = new ModuleScene() )
      {
        var controller = NewController( scene );
        var bar = new CharacterStatusControlBar();

        // Create: the sheet is a dialog; the user names the character and saves.
        var timer = new Timer { Interval = 20 };
        timer.Tick += ( sender, e ) =>
          {
            var dialog = scene.OpenForm<CharacterForm2>();
            if( null == dialog || !dialog.Visible ) return;
            timer.Stop();
            Fill( dialog, "Aria" );
          };
        timer.Start();
        Character character = controller.CreateCharacter();
        Assert.Equal( "Aria", character.Name );
        Assert.Equal( scene.Me.Id, character.OwningParticipant.Id );

        // As the start program adds a created character: saved, put in the game's context,
        // loaded into the views.
        scene.Storage.Dao.Save( character );
        bar.SetGameContext( UIThemeController.Instance, scene.Game.Context, scene.Me );
        controller.AddCharacter( character );
        controller.LoadCharacter( character );
        Assert.Same( character, scene.Game.Context.FindDomainObjectById<Character>( character.Id ) );
        Assert.Equal( 1, bar.CharacterCount );

        // Edit: a double click on the portrait asks for the sheet; the user renames and saves.
        var edits = new List<DomainObjectEditedEventArgs>();
        EventHandler<DomainObjectEditedEventArgs> onEdited = ( sender, e ) => edits.Add( e );
        UserActionChannel.DomainObjectEdited += onEdited;
        try
        {
          EventChannelBroker.CharacterEventChannel.FireRequestedViewCharacter( bar, character );
          Fill( scene.OpenForm<CharacterForm2>(), "Aria the Bold" );
        }
        finally
        {
          UserActionChannel.DomainObjectEdited -= onEdited;
        }

        Assert.Equal( "Aria the Bold", character.Name );
        var edit = Assert.Single( edits );
        Assert.Same( character, edit.DomainObject );
        Assert.Contains( edit.PropertyChanges, change => change.Value == "Aria the Bold" );
        Nortenia.CyvoBex.Domain.ContextBroker.Current = new ContextBroker();
        Assert.Equal( "Aria the Bold", scene.Storage.Dao.Find<Character>( character.Ref ).Name );
      }
    }

    [Fact]
    public void SheetOfACharacterControlledByAnotherIsRefused()
    {
      using( var scene = new ModuleScene() )
      {
        NewController( scene );
        var theirs = new Character( Guid.NewGuid().ToString(), "Brom", "them" ) { ControllingParticipant = new Nortenia.CommonInterfaces.Identity<string>( "them", "Them" ) };

        EventChannelBroker.CharacterEventChannel.FireRequestedViewCharacter( this, theirs );

        Assert.Null( scene.OpenForm<CharacterForm2>() );
        Assert.Contains( scene.Messages, message => message.StartsWith( "Cannot View This Character|" ) );
      }
    }

    private static CharacterController NewController( ModuleScene scene )
    {
      var controller = new CharacterController( scene.Storage.Dao, scene.Storage.Resolver, scene.Game );
      CharacterController.Current = controller;
      var galleryItem = GalleryUtility.CreateResourceGallery( "characterGallery", "Characters", -1, 18, 42, 150, null );
      controller.CharacterGallery = new DomainObjectGallery( scene.Ribbon, galleryItem, CyvoBexObjectTypeEnum.Character );
      return controller;
    }

    /// <summary>Types the name into the sheet, leaves the field and presses Save.</summary>
    private static void Fill( CharacterForm2 sheet, string name )
    {
      var nameField = (TextEdit)sheet.Controls.Find( "m_ctrlName", true ).Single();
      nameField.Text = name;
      sheet.ValidateChildren();
      ( (SimpleButton)sheet.Controls.Find( "btnSave", true ).Single() ).PerformClick();
    }
  }
}
