using System.Drawing;
using System.Windows.Forms;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.UICommon;
using Nortenia.Surface.Model;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// Opens views of surfaces, each in its own window owned by the main game window (as a
  /// document of it when it is an MDI container).
  /// </summary>
  public class SurfaceViewManager
  {
    private static readonly SurfaceViewManager s_instance = new SurfaceViewManager();

    public static SurfaceViewManager Instance
    {
      get { return s_instance; }
    }

    public void NewView( Map map )
    {
      NewView( map, false );
    }

    /// <summary>
    /// Shows the surface in a new window; a player view shows the fog as the players see it.
    /// </summary>
    public SurfaceView NewView( SurfaceModel surface, bool isPlayerOnly )
    {
      var owner = SingletonBroker.GetInstance<IGamePresentation>( false );
      var ownerForm = owner as Form;
      var form = new Form { Size = new Size( 1024, 768 ), StartPosition = FormStartPosition.CenterParent };
      var view = new SurfaceView( surface, isPlayerOnly, form ) { Dock = DockStyle.Fill };
      form.Text = view.ViewModel.DisplayName;
      form.Controls.Add( view );
      surface.NameChanged += ( s, e ) => form.InvokeIfRequired( c => c.Text = view.ViewModel.DisplayName );
      if( null != ownerForm && ownerForm.IsMdiContainer )
      {
        form.MdiParent = ownerForm;
        form.Show();
      }
      else
      {
        form.Show( owner );
      }
      return view;
    }
  }
}
