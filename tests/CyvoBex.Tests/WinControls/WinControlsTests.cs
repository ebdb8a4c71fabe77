/*
 * Exercises the library's WinForms and DevExpress controls, dialogs and binding helpers by
 * building them and then checking their state. Each modal dialog test calls WhenOpen before the
 * blocking ShowDialog call. WhenOpen then waits for the dialog and drives it through Descendants
 * and Click, which search the control tree. The image selector test swaps the static
 * DialogUtility.DialogFactory for a stub that picks a temporary file, and restores the old factory
 * afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Nortenia.Commons.UI;
using Nortenia.WinControls;
using Nortenia.WinControls.Bind;
using Nortenia.WinControls.DevExpressExtensions;
using Xunit;

namespace CyvoBex.Tests.WinControls
{
  /// <summary>
  /// Dialogs are opened for real (under Xvfb) and answered by a timer on the UI thread, as a user
  /// would click.
  /// </summary>
  public class WinControlsTests
  {
    [Fact]
    public void MessageBoxReturnsTheClickedButton()
    {
      using( var box = new XtraMessageBoxEx() )
      {
        // Keep is button 0 and Discard is button 1, so the ResultButtonIndex of 1 asserted below
        // follows from this order.
        box.SetButtons( new ButtonSpec( "Keep", true, DialogResult.Yes ), new ButtonSpec( "Discard", false, DialogResult.No ) );
        box.MessageText = "Keep the changes?";
        // The handler must be registered first, because ShowDialog below does not return until the
        // dialog closes.
        WhenOpen<XtraMessageBoxEx>( form => Click( form, "Discard" ) );

        Assert.Equal( DialogResult.No, ( (IDialog)box ).ShowDialog() );
        Assert.Equal( 1, box.ResultButtonIndex );
        Assert.Equal( "Discard", box.ResultButton.Text );
      }
    }

    [Fact]
    public void PromptReturnsTypedTextAndNullForAnUnchangedValue()
    {
      // Each WhenOpen serves only the next GetNewValue call, because its timer stops after finding
      // one form; the second prompt needs its own.
      WhenOpen<TextPromptDialog>( form =>
        {
          Descendants( form ).OfType<TextEdit>().Single().Text = "Goblin camp";
          Click( form, "OK" );
        } );
      Assert.Equal( "Goblin camp", TextPromptDialog.GetNewValue( "Rename", "Name:", "Camp" ) );

      // Pressing OK without typing keeps the initial empty value, and the expected result is then
      // null.
      WhenOpen<TextPromptDialog>( form => Click( form, "OK" ) );
      Assert.Null( TextPromptDialog.GetNewValue( "Rename", "Name:", "" ) );
    }

    [Fact]
    public void ImagePaneOpensAtTheImageSizeWithItsCaptions()
    {
      using( var image = new Bitmap( 200, 150 ) )
      using( var pane = new ImagePane( image, "Map" ) )
      {
        pane.SubCaption = "shared";
        // Closing at once is enough, since size and caption are read after ShowDialog returns.
        WhenOpen<ImagePane>( form => form.Close() );
        pane.ShowDialog();

        Assert.Equal( image.Size, pane.Size );
        // The caption and sub-caption are combined as "Map (shared)".
        Assert.Equal( "Map (shared)", pane.Text );
      }
    }

    [Fact]
    public void WaitFormReportsCancelAndShowsProgress()
    {
      using( var form = new WaitCancelForm( "Loading map..." ) )
      {
        bool canceled = false;
        bool progressShown = false;
        int position = 0;
        form.Canceled += ( s, e ) => canceled = true;
        // The values are copied into locals while the dialog is open and asserted only after
        // ShowDialog returns.
        WhenOpen<WaitCancelForm>( f =>
          {
            f.PercentComplete = 45;
            var progress = Descendants( f ).OfType<ProgressBarControl>().Single();
            progressShown = progress.Visible;
            position = progress.Position;
            Click( f, "Cancel" );
          } );

        Assert.Equal( DialogResult.Cancel, form.ShowDialog() );
        Assert.True( canceled );
        Assert.True( progressShown );
        Assert.Equal( 45, position );
      }
    }

    [Fact]
    public void ImageSelectorHoldsTheChosenImage()
    {
      // A unique temporary name keeps runs apart, and the finally block deletes the file.
      string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".png" );
      // DialogFactory is static shared state, so the previous factory is kept and restored in
      // finally, even when an assertion fails.
      var previous = DialogUtility.DialogFactory;
      try
      {
        using( var picked = new Bitmap( 40, 30 ) )
          picked.Save( path, System.Drawing.Imaging.ImageFormat.Png );
        DialogUtility.DialogFactory = new PickingDialogFactory( path );
        using( var selector = new ImageSelector { DefaultImage = new Bitmap( 8, 8 ) } )
        {
          Assert.False( selector.HasImage );
          Assert.Same( selector.DefaultImage, selector.Image );
          bool changed = false;
          selector.ImageChanged += ( s, e ) => changed = true;

          var picture = Descendants( selector ).OfType<PictureEdit>().Single();
          // OnClick is protected, so reflection raises the click as a user would. The stub factory
          // then answers the selector's open-file request with OK and the temporary path.
          typeof( Control ).GetMethod( "OnClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( picture, new object[] { EventArgs.Empty } );

          Assert.True( changed );
          Assert.True( selector.HasImage );
          Assert.Equal( new Size( 40, 30 ), selector.Image.Size );
          // GetFullPath on both sides puts the two path forms into the same shape before comparing
          // them.
          Assert.Equal( Path.GetFullPath( path ), Path.GetFullPath( selector.File.FullName ) );
        }
      }
      finally
      {
        DialogUtility.DialogFactory = previous;
        File.Delete( path );
      }
    }

    [Fact]
    public void ColorSchemeEditKeepsTheSchemeAndTakesAPickedColour()
    {
      using( var edit = new ColorSchemeEdit() )
      {
        int changes = 0;
        edit.ColorSchemeChanged += ( s, e ) => changes++;
        // Assigning the scheme raises the first change event, and the background pick below raises
        // the second, which gives the count of 2.
        edit.ColorScheme = new ColorScheme( Color.Navy, Color.Khaki );
        Assert.Equal( Color.Navy, edit.ColorSchemeForegroundColor );
        Assert.Equal( Color.Khaki, edit.ColorSchemeBackgroundColor );

        // The second colour editor is the background one; a pick there keeps the foreground.
        var background = Descendants( edit ).OfType<ColorEdit>().Last();
        background.EditValue = Color.Red;
        Assert.Equal( Color.Navy, edit.ColorScheme.Foreground );
        Assert.Equal( Color.Red, edit.ColorScheme.Background );
        Assert.Equal( 2, changes );
      }
    }

    [Fact]
    public void BoundTextFollowsTheValueAndWritesBackOnValidation()
    {
      // Pool has no change notification, so values flow to the controls when the bindings are made
      // and back again only through validation.
      var source = new Pool { DiceCount = 3, Size = new Size( 640, 480 ) };
      using( var form = new Form() )
      {
        var count = new TextEdit();
        var size = new TextBox();
        form.Controls.Add( count );
        form.Controls.Add( size );
        BindUtility.BindToText( count, source, "DiceCount" );
        size.DataBindings.Add( BindUtility.CreateSizeToTextBoxBinding( source, "Size" ) );
        // The form is shown so that the bound controls exist on screen before their Text is read.
        form.Show();
        Assert.Equal( "3", count.Text );
        Assert.Equal( "640, 480", size.Text );

        count.Text = "5";
        // The space-separated "800 600" is expected to parse to the same Size as "800, 480"-style
        // text.
        size.Text = "800 600";
        // Validation pushes the edited text back into source; without it the properties keep 3 and
        // 640×480.
        form.ValidateChildren();
        Assert.Equal( 5, source.DiceCount );
        Assert.Equal( new Size( 800, 600 ), source.Size );
      }
    }

    [Fact]
    public void ButtonIsEnabledOnlyWhileTheBoundTextIsNotEmpty()
    {
      using( var form = new Form() )
      {
        var name = new TextBox();
        var ok = new Button();
        form.Controls.Add( name );
        form.Controls.Add( ok );
        // The button's Enabled state follows whether name has text, starting disabled while name
        // is empty.
        BindUtility.EnabledIfHasTextValue( ok, name );
        form.Show();
        Assert.False( ok.Enabled );

        name.Text = "Goblin";
        Assert.True( ok.Enabled );
        Assert.Equal( "Goblin", name.Text );
      }
    }

    [Fact]
    public void MultipanelRemoveTakesThePanelOffScreen()
    {
      using( var multipanel = new Multipanel() )
      {
        var map = new Panel { Name = "map" };
        multipanel.Add( new Panel { Name = "notes" } );
        multipanel.Add( map );
        // The panel is shown first, so removing it also clears ShownPanelName.
        multipanel.ShowPanel( "map" );

        multipanel.Remove( "map" );
        Assert.DoesNotContain( map, multipanel.Controls.Cast<Control>() );
        Assert.Null( multipanel.ShownPanelName );
      }
    }

    public class Pool
    {
      public int DiceCount { get; set; }
      public Size Size { get; set; }
    }

    [Fact]
    public void GlowTextOfNothingDrawsNothing()
    {
      using( var bitmap = new Bitmap( 200, 50 ) )
      using( var graphics = Graphics.FromImage( bitmap ) )
      {
        // A new Bitmap starts fully transparent, so an alpha of 0 at the centre means that
        // rendering the empty string painted nothing there.
        new GlowTextRenderer( Color.Black, Color.White, SystemFonts.DefaultFont ).Render( graphics, new Rectangle( 0, 0, 200, 50 ), "" );
        Assert.Equal( 0, bitmap.GetPixel( 100, 25 ).A );
      }
    }

    /// <summary>
    /// Only the open-file dialog is served. The message box methods throw, so an unexpected prompt
    /// fails the test instead of blocking.
    /// </summary>
    private class PickingDialogFactory : IDialogFactory
    {
      private readonly string m_path;

      public PickingDialogFactory( string path )
      {
        m_path = path;
      }

      public IOpenFileDialog CreateOpenFileDialog() { return new PickingDialog( m_path ); }
      public IMessageBox CreateMessageBox() { throw new NotSupportedException(); }
      public IMessageBoxEx CreateMessageBoxEx() { throw new NotSupportedException(); }
    }

    /// <summary>An open-file dialog whose user always picks the given file.</summary>
    private class PickingDialog : IOpenFileDialog
    {
      public PickingDialog( string path )
      {
        FileName = path;
      }

      public string DefaultExt { get; set; }
      public string Filter { get; set; }
      public int FilterIndex { get; set; }
      public bool RestoreDirectory { get; set; }
      public string Title { get; set; }
      public string FileName { get; private set; }
      /// <summary>
      /// Both overloads report OK without showing anything, so FileName is taken as chosen.
      /// </summary>
      public DialogResult ShowDialog() { return DialogResult.OK; }
      public DialogResult ShowDialog( IWin32Window owner ) { return DialogResult.OK; }
    }

    /// <summary>
    /// Runs the action on the UI thread once a form of type T is shown; if the action fails the
    /// form is closed so the test does not hang.
    /// </summary>
    private static void WhenOpen<T>( Action<T> action ) where T : Form
    {
      // The timer polls every 50 ms on the UI thread, including inside the modal loop that
      // ShowDialog runs.
      var timer = new Timer { Interval = 50 };
      timer.Tick += ( s, e ) =>
        {
          // Only a visible form counts; until one appears the tick returns and polling goes on.
          var form = Application.OpenForms.OfType<T>().FirstOrDefault( f => f.Visible );
          if( null == form )
            return;
          // The timer is stopped before the action runs, so the action runs once even if it pumps
          // messages.
          timer.Stop();
          timer.Dispose();
          try
          {
            action( form );
          }
          finally
          {
            // Setting Abort ends the modal loop when the action left a modal dialog open; a form
            // already given a result is left alone.
            if( form.Visible && form.Modal && DialogResult.None == form.DialogResult )
              form.DialogResult = DialogResult.Abort;
          }
        };
      timer.Start();
    }

    private static void Click( Control parent, string buttonText )
    {
      // Single throws when no button, or more than one, has this text, so a wrong label fails the
      // test at once.
      Descendants( parent ).OfType<Button>().Single( b => b.Text == buttonText ).PerformClick();
    }

    /// <summary>
    /// Walks the control tree depth first, yielding each child before its own descendants.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<Control> Descendants( Control parent )
    {
      foreach( Control child in parent.Controls )
      {
        yield return child;
        foreach( var grandChild in Descendants( child ) )
          yield return grandChild;
      }
    }
  }
}
