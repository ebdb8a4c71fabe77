/*
 * Hosts a WPF InkCanvas (inkCanvas1) inside a user control and exposes its strokes, editing mode,
 * eraser shape, drawing attributes and size through IInkCanvasUserControl. Property setters and
 * event accessors forward straight to inkCanvas1, so callers work with the canvas without reaching
 * into the control. Setting BackgroundImage paints a bitmap behind the ink and records that
 * bitmap's pixel size, which the line-drawing export later uses as its output size. SetScale sizes
 * both the control and the canvas and applies a layout scale to the canvas, while the explicit
 * RenderTransform and LayoutTransform members act on the control itself, not on inkCanvas1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Nortenia.Commons.Util;
using Nortenia.WindowsNative;

namespace Nortenia.CyvoBex.Ink
{
  public partial class InkCanvasUserControl : UserControl, IInkCanvasUserControl
  {
    private static readonly LogHelper s_logger =
      new LogHelper( "Nortenia.CyvoBex.Ink.InkCanvasUserControl" );

    public InkCanvasUserControl()
    {
      InitializeComponent();
    }

    private void userControl_Loaded( object sender, RoutedEventArgs e )
    {
    }

    /// <summary>
    /// Sets only this control's size; inkCanvas1 keeps its own Width and Height, which SetScale or
    /// the InkCanvasWidth and InkCanvasHeight properties change.
    /// </summary>
    public void Resize( System.Drawing.Size size )
    {
      Width = size.Width;
      Height = size.Height;
    }

    /// <summary>
    /// Pixel size of the last bitmap given to BackgroundImage; both stay 0 until it is set.
    /// </summary>
    private int m_originalWidth;
    private int m_originalHeight;

    #region IInkUserControl members

    /// <returns>This uses line drawing to return a bitmap image
    /// of the strokes currently on this current Canvas.</returns>
    private Bitmap InkToBitmapViaLineDraw()
    {
      // The output matches the background bitmap's size, not the canvas's current scaled size.
      System.Drawing.Size inkSize = new System.Drawing.Size( m_originalWidth, m_originalHeight );

      // Before any background is set both values are 0, so the method yields null rather than a
      // bitmap.
      if ( inkSize.Width <= 0 || inkSize.Height <= 0 )
      {
        s_logger.LogDebugFormat( "Drawing height and/or width is zero.  Returning null bitmap.  Width={0}, Height={1}.", inkSize.Width, inkSize.Height );
        return null;
      }
      else
      {
        Bitmap bitmap = new Bitmap( inkSize.Width, inkSize.Height );

        using ( Graphics gr = System.Drawing.Graphics.FromImage( bitmap ) )
        {
          using ( System.Drawing.Pen pen = new System.Drawing.Pen( System.Drawing.Color.Black, 1 ) )
          {
            // One pen is reused for every stroke; only its width changes per stroke, and the color
            // stays black whatever the stroke's own color.
            pen.Alignment = PenAlignment.Center;

            foreach ( Stroke str in inkCanvas1.Strokes )
            {
              pen.Width = (float)str.DrawingAttributes.Width;

              int pointCount = str.StylusPoints.Count;
              PointF[] points = new PointF[ pointCount ];
              byte[] types = new byte[ pointCount ];

              // Each point after the first draws a segment from the previous point, so a stroke of
              // n points gives n-1 lines and a one-point stroke draws nothing.
              StylusPoint ptRawPrev = new StylusPoint();
              for ( int i = 0; i < pointCount; i++ )
              {
                if ( i == 0 )
                {
                  ptRawPrev = str.StylusPoints[ i ];
                }
                else
                {
                  StylusPoint ptRaw = str.StylusPoints[ i ];
                  PointF ptPrev = new PointF( (float)ptRawPrev.X, (float)ptRawPrev.Y );
                  PointF pt = new PointF( (float)ptRaw.X, (float)ptRaw.Y );

                  gr.DrawLine( pen, ptPrev, pt );
                  ptRawPrev = ptRaw;
                }

                points[ i ] = new PointF( (float)str.StylusPoints[ i ].X,
                                          (float)str.StylusPoints[ i ].Y );
                types[ i ] = 0x1;
              }
            }
          }
        }

        return bitmap;
      }
    }

    /// <summary>
    /// Returns the canvas's live collection, not a copy; assigning a new collection through the
    /// setter makes inkCanvas1 raise StrokesReplaced.
    /// </summary>
    public StrokeCollection Strokes
    {
      get { return inkCanvas1.Strokes; }
      set { inkCanvas1.Strokes = value; }
    }

    /// <summary>
    /// Write-only; the value must be non-null, since its Width and Height are read before anything
    /// else.
    /// </summary>
    public Bitmap BackgroundImage
    {
      set
      {
        m_originalWidth = value.Width;
        m_originalHeight = value.Height;
        BitmapSource src = GraphicFunctions.LoadBitmap( value );
        // Stretch.None and TileMode.None draw the image once at its natural size instead of
        // scaling it to the canvas.
        inkCanvas1.Background = new ImageBrush( src ) { Stretch = Stretch.None, TileMode = TileMode.None };
      }
    }

    public InkCanvasEditingMode EditingMode
    {
      get { return inkCanvas1.EditingMode; }
      set { inkCanvas1.EditingMode = value; }
    }

    public bool ShowDiagnosticOutline
    {
      // Reads only the bottom edge; the setter always writes all four edges alike, so one edge
      // tells the state.
      get { return BorderThickness.Bottom > 0; }
      set
      {
        // True gives a 4-unit blue border, false a zero-width transparent one.
        BorderThickness = new Thickness( value ? (double)4 : (double)0 );
        BorderBrush = value ? System.Windows.Media.Brushes.Blue : System.Windows.Media.Brushes.Transparent;
      }
    }

    public double InkCanvasWidth
    {
      get { return inkCanvas1.Width; }
      set { inkCanvas1.Width = value; }
    }

    public double InkCanvasHeight
    {
      get { return inkCanvas1.Height; }
      set { inkCanvas1.Height = value; }
    }

    public StylusShape EraserShape
    {
      get { return inkCanvas1.EraserShape; }
      set { inkCanvas1.EraserShape = value; }
    }

    public DrawingAttributes DrawingAttributes
    {
      get { return inkCanvas1.DefaultDrawingAttributes; }
      set { inkCanvas1.DefaultDrawingAttributes = value; }
    }

    #endregion

    #region IInkUserControl events

    /// <summary>
    /// Each event accessor hands the handler directly to inkCanvas1, so this control stores no
    /// handlers and removal must pass the same delegate that was added.
    /// </summary>
    public event InkCanvasStrokeCollectedEventHandler StrokeCollected
    {
      add { inkCanvas1.StrokeCollected += value; }
      remove { inkCanvas1.StrokeCollected -= value; }
    }

    public event InkCanvasStrokeErasingEventHandler StrokeErasing
    {
      add { inkCanvas1.StrokeErasing += value; }
      remove { inkCanvas1.StrokeErasing -= value; }
    }

    public event RoutedEventHandler StrokeErased
    {
      add { inkCanvas1.StrokeErased += value; }
      remove { inkCanvas1.StrokeErased -= value; }
    }

    public event InkCanvasStrokesReplacedEventHandler StrokesReplaced
    {
      add { inkCanvas1.StrokesReplaced += value; }
      remove { inkCanvas1.StrokesReplaced -= value; }
    }

    public event InkCanvasSelectionChangingEventHandler SelectionChanging
    {
      add { inkCanvas1.SelectionChanging += value; }
      remove { inkCanvas1.SelectionChanging -= value; }
    }

    public event EventHandler SelectionChanged
    {
      add { inkCanvas1.SelectionChanged += value; }
      remove { inkCanvas1.SelectionChanged -= value; }
    }

    public event InkCanvasSelectionEditingEventHandler SelectionMoving
    {
      add { inkCanvas1.SelectionMoving += value; }
      remove { inkCanvas1.SelectionMoving -= value; }
    }

    public event EventHandler SelectionMoved
    {
      add { inkCanvas1.SelectionMoved += value; }
      remove { inkCanvas1.SelectionMoved -= value; }
    }

    #endregion

    #region IInkUserControl & IScalable Interfaces

    public void ApplyViewport(System.Drawing.Size surfaceSize, double scale, System.Drawing.Point offset)
    {
      SetScale(scale, surfaceSize);
    }

    /// <summary>
    /// Computes one size for both the control and inkCanvas1 from the surface size, then applies
    /// the scale as a layout transform on the canvas.
    /// </summary>
    public void SetScale(double scale, System.Drawing.Size surfaceSize)
    {
      double width;
      double height;

      // Above 1 the size grows in proportion: an 800x600 surface at scale 2 gives 1600x1200.
      if (scale > 1d)
      {
        width = surfaceSize.Width * scale;
        height = surfaceSize.Height * scale;
      }
      else if (scale < 1d)
      {
        // Below 1 the factor is 2 minus scale, so 800x600 at scale 0.5 is multiplied by 1.5 to
        // give 1200x900; as scale nears 0 the factor nears 2.
        width = surfaceSize.Width * ((1d - scale) + 1d);
        height = surfaceSize.Height * ((1d - scale) + 1d);
      }
      else
      {
        width = surfaceSize.Width;
        height = surfaceSize.Height;
      }

      Width = width;
      Height = height;
      inkCanvas1.Width = width;
      inkCanvas1.Height = height;
      // Replaces any earlier LayoutTransform on inkCanvas1; the control's own LayoutTransform, set
      // through the interface property, is separate.
      inkCanvas1.LayoutTransform = new ScaleTransform( scale, scale );
    }

    Transform IInkCanvasUserControl.RenderTransform
    {
      get { return RenderTransform; }
      set { RenderTransform = value; }
    }

    Transform IInkCanvasUserControl.LayoutTransform
    {
      get { return LayoutTransform; }
      set { LayoutTransform = value; }
    }

    public event InkCanvasSelectionEditingEventHandler SelectionResizing
    {
      add { inkCanvas1.SelectionResizing += value; }
      remove { inkCanvas1.SelectionResizing -= value; }
    }

    public event EventHandler SelectionResized
    {
      add { inkCanvas1.SelectionResized += value; }
      remove { inkCanvas1.SelectionResized -= value; }
    }

    /// <summary>
    /// These accessors attach to this control's own focus and mouse events rather than to
    /// inkCanvas1's.
    /// </summary>
    event RoutedEventHandler IInkCanvasUserControl.GotFocus
    {
      add { GotFocus += value; }
      remove { GotFocus -= value; }
    }

    event RoutedEventHandler IInkCanvasUserControl.LostFocus
    {
      add { LostFocus += value; }
      remove { LostFocus -= value; }
    }

    event MouseButtonEventHandler IInkCanvasUserControl.MouseDown
    {
      add { MouseDown += value; }
      remove { MouseDown -= value; }
    }

    event MouseButtonEventHandler IInkCanvasUserControl.MouseUp
    {
      add { MouseUp += value; }
      remove { MouseUp -= value; }
    }
    #endregion
  }
}
