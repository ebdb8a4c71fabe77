/*
 * Drives the handout module end to end through a ModuleScene, which holds the game, the ribbon,
 * the main window, storage with its DAO, and a messenger. Each test calls ConnectHandouts first.
 * It then acts through ribbon buttons found by caption, through
 * ShareableObjectEventChannel.Default, or through FromPeer, which turns a share action into a
 * received message and runs the matching registered action. Results are read back from the game
 * context, the window's child forms, the DAO and the handlers subscribed to the channel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyvoBex.Tests.Characters;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.IO;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Data.Message.V1;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Handouts;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Messaging;
using Nortenia.CyvoBex.Messaging.Messages;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.MessagingInterfaces;
using Nortenia.WinControls.DevExpressExtensions;
using Xunit;

namespace CyvoBex.Tests.Handouts
{
  /// <summary>
  /// The handout module after Initialize and ConnectToUI, as the start program calls them.
  /// </summary>
  public class HandoutTests
  {
    [Fact]
    public void ImageChosenFromTheRibbonBecomesAHandoutOfTheGame()
    {
      using( var scene = new ModuleScene() )
      {
        scene.ConnectHandouts();
        // The handout takes its name, Old Map, from this file name without its extension, and its
        // size from the 40 by 30 image.
        scene.ChosenFile = scene.Storage.WriteImage( Path.Combine( scene.Storage.Dir.Path, "pics", "Old Map.png" ), 40, 30 );

        // Searched for anywhere in the ribbon's control tree; Single fails if the caption is
        // missing or appears twice.
        var addButton = All( scene.Ribbon ).OfType<Button>().Single( button => button.Text == UIResources.str_AddHandout_Caption );
        addButton.PerformClick();

        var handout = Assert.Single( scene.Game.FindObjects<Handout>() );
        Assert.Equal( "Old Map", handout.Name );
        Assert.Equal( new Size( 40, 30 ), handout.ContentValue.Size );
        // With a fresh broker in place, the handout is looked up again through the DAO by its
        // reference, and its saved image still measures 40 by 30.
        ContextBroker.Current = new ContextBroker();
        Assert.Equal( new Size( 40, 30 ), scene.Storage.Dao.Find<Handout>( handout.Ref ).ContentValue.Size );
      }
    }

    [Fact]
    public void HandoutSharedByAPeerOpensAndLeavesWithUnshareAndRemove()
    {
      using( var scene = new ModuleScene() )
      {
        scene.ConnectHandouts();
        // The peer's handout, as it lies in the store once its data has come over.
        var file = new PhysicalFileInfo( scene.Storage.WriteImage( Path.Combine( scene.Storage.Dir.Path, "Portal.png" ), 20, 20 ) );
        // Stores the file as an image resource and returns the spec that the handout's content
        // points at.
        var spec = scene.Storage.Dao.StoreLocalFileResource( CyvoBexObjectTypeEnum.Image, file );
        var handout = new Handout( Guid.NewGuid().ToString(), "Portal" ) { Content = new Content<Image>( spec, new Bitmap( 20, 20 ) ) };
        scene.Storage.Dao.Save( handout );
        DomainObjectRef deleted = null;
        // Captures the reference of the object the module asks to delete after a Remove.
        EventHandler<ObjectEventArgs<DomainObjectRef>> onDelete = ( sender, e ) => deleted = e.Object;
        // The event is static, so the handler is removed in the finally block to keep it from
        // reaching other tests.
        UserActionChannel.RequestedDeleteDomainObject += onDelete;
        try
        {
          // A peer's Share adds the handout to the game context and opens a pane titled with its
          // name.
          FromPeer( scene, SharedObjectActionEnum.Share, handout.Ref );
          Assert.True( scene.Game.Context.Contains( handout ) );
          // The pane shown has the focus: the commands act on its handout.
        var pane = Assert.Single( scene.Window.ChildForms.OfType<ImagePane>() );
          Assert.StartsWith( "Portal", pane.Text );

          FromPeer( scene, SharedObjectActionEnum.Unshare, handout.Ref );
          Assert.False( scene.Game.Context.Contains( handout ) );

          FromPeer( scene, SharedObjectActionEnum.Remove, handout.Ref );
          // Lets the pane close before the window's child forms are counted.
          Application.DoEvents();
          Assert.Empty( scene.Window.ChildForms );
          // The peer's Remove closed the pane and requested deletion of the handout through
          // UserActionChannel.
          Assert.Equal( handout.Ref, deleted );
        }
        finally
        {
          UserActionChannel.RequestedDeleteDomainObject -= onDelete;
        }
      }
    }

    [Fact]
    public void OpenHandoutOpensOnceAndIsSharedStoppedAndRemovedFromTheHandoutsPage()
    {
      using( var scene = new ModuleScene() )
      {
        scene.ConnectHandouts();
        scene.ChosenFile = scene.Storage.WriteImage( Path.Combine( scene.Storage.Dir.Path, "Ruins.png" ), 30, 20 );
        // Looks the button up again on each call, so Enabled is read as it is at that moment.
        Func<string, Button> command = text => All( scene.Ribbon ).OfType<Button>().Single( button => button.Text == text );
        command( UIResources.str_AddHandout_Caption ).PerformClick();
        var handout = Assert.Single( scene.Game.FindObjects<Handout>() );
        // Right after the add, with no pane open, Share is disabled.
        Assert.False( command( "Share" ).Enabled );

        // Opened again, the open pane comes to the front instead of a second one.
        ShareableObjectEventChannel.Default.Open( handout.Ref, false );
        // A second Open of the same reference must not add a pane; Assert.Single below would fail
        // on two.
        ShareableObjectEventChannel.Default.Open( handout.Ref, false );
        // The pane shown has the focus: the commands act on its handout.
        var pane = Assert.Single( scene.Window.ChildForms.OfType<ImagePane>() );
        var channel = new ChannelRecord();
        // Subscribed after the opens, so only the Share, Stop Sharing and Remove actions are
        // recorded.
        ShareableObjectEventChannel.Default.Subscribe( CyvoBexObjectTypeEnum.Handout, channel );
        command( "Share" ).PerformClick();
        Assert.EndsWith( "(Shared)", pane.Text );
        Assert.True( scene.Game.Context.Contains( handout ) );
        command( "Stop Sharing" ).PerformClick();
        Assert.False( scene.Game.Context.Contains( handout ) );
        command( UIResources.str_Remove ).PerformClick();
        Application.DoEvents();

        // Each action started from the ribbon reaches the channel's handlers with
        // isLocallyInitiated true.
        Assert.Equal( new[] { "Shared True", "Unshared True", "Removed True" }, channel.Actions );
        Assert.Empty( scene.Window.ChildForms );
        Assert.Empty( All( scene.Ribbon ).OfType<PictureBox>() );
      }
    }

    /// <summary>The handout actions the channel hands its handlers, with whether they were started here.</summary>
    private sealed class ChannelRecord : ISharedObjectHandler
    {
      /// <summary>
      /// Filled in the order the channel calls the handlers; each entry is the action name followed
      /// by the flag.
      /// </summary>
      public readonly List<string> Actions = new List<string>();
      public void Shared( DomainObjectRef objectRef, bool isLocallyInitiated ) { Actions.Add( "Shared " + isLocallyInitiated ); }
      public void Unshared( DomainObjectRef objectRef, bool isLocallyInitiated ) { Actions.Add( "Unshared " + isLocallyInitiated ); }
      public void Removed( DomainObjectRef objectRef, bool isLocallyInitiated ) { Actions.Add( "Removed " + isLocallyInitiated ); }
      public void Opened( DomainObjectRef objectRef, bool isLocallyInitiated ) { Actions.Add( "Opened " + isLocallyInitiated ); }
      public void Closed( DomainObjectRef objectRef, bool isLocallyInitiated ) { Actions.Add( "Closed " + isLocallyInitiated ); }
    }

    /// <summary>A peer's share action, delivered as the messenger hands received messages on.</summary>
    private static void FromPeer( ModuleScene scene, SharedObjectActionEnum action, DomainObjectRef objectRef )
    {
      // The factory encodes the action and the reference as the payload string of a content action
      // message.
      string payload = new SharedObjectActionMessageFactory( scene.Storage.Resolver, scene.Storage.Dao ).ToDataString( action, objectRef );
      var message = new Message<string>( "them", MessageCategoryEnum.ActionMessage, ContentActionMessage.ActionName, payload );
      // The registry builds the action from the message, and Exec runs it at once on this thread.
      scene.Messenger.ActionRegistry.GetAction( message ).Exec();
    }

    private static System.Collections.Generic.IEnumerable<Control> All( Control parent )
    {
      // Depth first: each control is followed by all its descendants, so buttons nested inside
      // groups are found too.
      return parent.Controls.Cast<Control>().SelectMany( child => new[] { child }.Concat( All( child ) ) );
    }
  }
}
