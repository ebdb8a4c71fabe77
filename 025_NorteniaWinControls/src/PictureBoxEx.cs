using System.Drawing;
using System.Windows.Forms;

namespace Nortenia.WinControls
{
  /// <summary>
  /// A picture box that has extended functionality beyond 
  /// that which is built into the stock PictureBox object.
  /// </summary>
  public class PictureBoxEx : PictureBox
  {
    private AspectRatioEnforcer m_aspectRatioEnforcer;
    
    public PictureBoxEx()
    {
      m_aspectRatioEnforcer = new AspectRatioEnforcer( this );
    }

    protected override void WndProc( ref Message m )
    {
      // The enforcer sees every message before default handling, so it can adjust sizing requests
      // first.
      m_aspectRatioEnforcer.EnforceAspectRatioOnWindowsSizingMessage( m );

      base.WndProc( ref m );
    }

    /// <summary>
    /// This hides rather than overrides, so a set through a PictureBox reference skips the ratio
    /// update.
    /// </summary>
    public new Image Image
    {
      get
      {
        return base.Image;
      }
      set
      {
        // Always default to the correct aspect ratio to limit cosmetic problems
        if ( value != null  ) 
        {
          // A null image keeps the previous target ratio.
          m_aspectRatioEnforcer.SetTargetRatioExemplar( value.Size );
        }
        
        base.Image = value;
      }
    }
  }
}
