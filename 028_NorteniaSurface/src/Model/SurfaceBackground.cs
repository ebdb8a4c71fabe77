/*
 * Holds a surface's background image content and layout. It draws the image with GDI+ at a given
 * scale or builds a WPF ImageBrush from it, placed once at the top-left or tiled. The image lives
 * in a content object whose ValueChanged is forwarded as BackgroundChanged. Load and Unload fill
 * and release that same object through a content resolver while keeping its reference. Render,
 * CreateBrush and Size read the image afresh on each call and treat a missing one as empty.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Media;
using Nortenia.CommonInterfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.WindowsNative;
using Brush = System.Windows.Media.Brush;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Nortenia.Surface.Model
{
  /// <summary>
  /// Draws a surface's background image, once at its own size or tiled, with GDI+ or as a WPF
  /// brush.
  /// </summary>
  public class SurfaceBackground : ISurfaceBackground
  {
    private Content<Image> m_imageContent;
    private readonly BackgroundImageLayoutEnum m_layout;

    public event EventHandler BackgroundChanged;

    public SurfaceBackground( Content<Image> imageContent, BackgroundImageLayoutEnum layout )
    {
      m_layout = layout;
      SetContent( imageContent );
    }

    private void SetContent( Content<Image> content )
    {
      // The old content is unhooked before the swap so its later changes no longer raise
      // BackgroundChanged here; passing null, as Dispose does, only unhooks.
      if( null != m_imageContent ) m_imageContent.ValueChanged -= OnValueChanged;
      m_imageContent = content;
      if( null != m_imageContent ) m_imageContent.ValueChanged += OnValueChanged;
    }

    private void OnValueChanged( object sender, EventArgs e )
    {
      var handler = BackgroundChanged;
      if( null != handler ) handler( this, EventArgs.Empty );
    }

    private Image Image
    {
      get { return null == m_imageContent ? null : m_imageContent.Value; }
    }

    public void Render( Graphics g, Rectangle clipRectangle, double scale )
    {
      var image = Image;
      if( null == image ) return;
      if( BackgroundImageLayoutEnum.Tile == m_layout )
      {
        // The texture brush is scaled rather than the image, so tiles follow the zoom; for
        // example, at scale 0.5 a 200-pixel tile repeats every 100 pixels across the clip
        // rectangle.
        using( var brush = new TextureBrush( image, WrapMode.Tile ) )
        {
          brush.ScaleTransform( (float) scale, (float) scale );
          g.FillRectangle( brush, clipRectangle );
        }
      }
      else
      {
        // Without tiling, the image is drawn once from the origin at its scaled size; for example,
        // 400x300 at scale 1.5 becomes 600x450.
        g.DrawImage( image, 0, 0, (float) ( image.Width * scale ), (float) ( image.Height * scale ) );
      }
    }

    public Brush CreateBrush()
    {
      var image = Image;
      if( null == image ) return System.Windows.Media.Brushes.Transparent;
      // Images that are not already bitmaps are copied into one for the WPF conversion.
      var bitmap = image as Bitmap ?? new Bitmap( image );
      var brush = new ImageBrush( GraphicFunctions.LoadBitmap( bitmap ) )
                    {
                      Stretch = Stretch.None,
                      AlignmentX = AlignmentX.Left,
                      AlignmentY = AlignmentY.Top
                    };
      if( BackgroundImageLayoutEnum.Tile == m_layout )
      {
        brush.TileMode = TileMode.Tile;
        // Absolute units size each tile to the bitmap's pixel size, so a 64x64 image repeats every
        // 64 units.
        brush.ViewportUnits = BrushMappingMode.Absolute;
        brush.Viewport = new System.Windows.Rect( 0, 0, bitmap.Width, bitmap.Height );
      }
      return brush;
    }

    public Rectangle Bounds
    {
      get { return new Rectangle( System.Drawing.Point.Empty, Size ); }
    }

    public BackgroundImageLayoutEnum BackgroundImageLayout
    {
      get { return m_layout; }
    }

    public Content<Image> ImageContent
    {
      get { return m_imageContent; }
    }

    public Size Size
    {
      get
      {
        var image = Image;
        return null == image ? Size.Empty : image.Size;
      }
    }

    /// <summary>
    /// Fetches the image through the resolver when only its reference is known (a surface read
    /// from storage) or after Unload. The content object stays the same, so the surface holding it
    /// sees the image too.
    /// </summary>
    public void Load( IContentResolver contentResolver )
    {
      // Nothing happens without content or when it is already loaded, so repeated calls resolve
      // only once after each Unload.
      if( null == m_imageContent || m_imageContent.IsLoaded ) return;
      var resolved = contentResolver.Resolve<Image>( m_imageContent.Spec );
      m_imageContent.IsLoaded = true;
      m_imageContent.UpdateFrom( resolved );
    }

    /// <summary>
    /// Releases the image, keeping its reference so Load can fetch it again.
    /// </summary>
    public void Unload()
    {
      // IsLoaded goes false before disposing, and that is what lets the next Load resolve again.
      if( null == m_imageContent ) return;
      m_imageContent.IsLoaded = false;
      m_imageContent.Dispose();
    }

    public void Dispose()
    {
      SetContent( null );
    }
  }
}
