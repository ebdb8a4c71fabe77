using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Ink;
using Nortenia.CyvoBex.Ink.DrawingActions;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// The ink canvas of a surface view. It draws with the tool and pen of its DrawingToolsState
  /// and, after each user stroke, erase, move or resize, reports what changed as drawing actions
  /// (StrokeCollectionUpdated) so the change can be applied to other copies of the drawing.
  /// </summary>
  public class InkCanvasHost : IInkCanvasHost
  {
    private readonly InkCanvasUserControl m_inkControl;
    private readonly System.Windows.Forms.Control m_hostControl;
    private readonly DrawingToolsState m_drawingToolsState = new DrawingToolsState();
    private readonly StrokeCollectionDiff m_diff = new StrokeCollectionDiff();
    private List<Stroke> m_knownStrokes = new List<Stroke>();
    private Dictionary<Stroke, Rect> m_knownBounds = new Dictionary<Stroke, Rect>();

    public event EventHandler<ObjectEventArgs<IEnumerable<IDrawingAction>>> StrokeCollectionUpdated;

    public InkCanvasHost( InkCanvasUserControl inkControl, System.Windows.Forms.Control hostControl )
    {
      m_inkControl = inkControl;
      m_hostControl = hostControl;
      m_inkControl.StrokeCollected += ( s, e ) => ReportChanges( false );
      m_inkControl.StrokeErased += ( s, e ) => ReportChanges( false );
      m_inkControl.SelectionMoved += ( s, e ) => ReportChanges( true );
      m_inkControl.SelectionResized += ( s, e ) => ReportChanges( true );
      m_drawingToolsState.ToolInUseChanged += ( s, e ) => ApplyTool();
      m_drawingToolsState.PenDefinitionChanged += ( s, e ) => ApplyTool();
      m_drawingToolsState.EraserSizeChanged += ( s, e ) => ApplyTool();
      ApplyTool();
    }

    public InkCanvasUserControl InkControl
    {
      get { return m_inkControl; }
    }

    /// <summary>
    /// Shows the drawing's strokes (the canvas then edits that very collection).
    /// </summary>
    public void ShowDrawing( IInkDrawing drawing )
    {
      m_inkControl.Strokes = drawing.Strokes;
      Resynchronize();
    }

    /// <summary>
    /// Takes the current strokes as known, so changes made from elsewhere are not reported as the
    /// user's.
    /// </summary>
    public void Resynchronize()
    {
      m_knownStrokes = m_inkControl.Strokes.ToList();
      m_knownBounds = m_knownStrokes.ToDictionary( s => s, s => s.GetBounds() );
    }

    /// <summary>
    /// Reports the strokes added and removed since the last report and, after a move or resize,
    /// the strokes whose bounds changed.
    /// </summary>
    public void ReportChanges( bool includeMovedStrokes )
    {
      var strokes = m_inkControl.Strokes.ToList();
      var actions = m_diff.Diff( m_knownStrokes, strokes ).ToList();
      if( includeMovedStrokes )
      {
        Rect bounds;
        actions.AddRange( strokes.Where( s => m_knownBounds.TryGetValue( s, out bounds ) && bounds != s.GetBounds() )
                                 .Select( s => (IDrawingAction) new ReplaceStroke( s ) ) );
      }
      Resynchronize();
      Fire( actions );
    }

    private void Fire( List<IDrawingAction> actions )
    {
      if( actions.Count == 0 ) return;
      StrokeCollectionUpdated.FireEventWithObject( this, (IEnumerable<IDrawingAction>) actions );
    }

    public void Clear()
    {
      m_inkControl.Strokes.Clear();
      Resynchronize();
      Fire( new List<IDrawingAction> { new ClearAllStrokes() } );
    }

    public IEnumerable<Stroke> Strokes
    {
      get { return m_inkControl.Strokes; }
    }

    public DrawingToolsState DrawingToolsState
    {
      get { return m_drawingToolsState; }
    }

    private void ApplyTool()
    {
      var tool = m_drawingToolsState.ToolInUse;
      if( SurfaceToolEnum.Pen == tool || SurfaceToolEnum.Brush == tool )
      {
        var pen = m_drawingToolsState.PenDefinition;
        m_inkControl.DrawingAttributes = new DrawingAttributes
                                           {
                                             Color = ColorUtility.ToWPF( pen.Color ),
                                             Width = pen.StrokeWidth,
                                             Height = pen.StrokeHeight,
                                             StylusTip = pen.StylusTip,
                                             IsHighlighter = pen.IsHighlighter
                                           };
        m_inkControl.EditingMode = InkCanvasEditingMode.Ink;
      }
      else if( SurfaceToolEnum.EraseByPixel == tool )
      {
        var size = m_drawingToolsState.EraserSize;
        m_inkControl.EraserShape = new RectangleStylusShape( size.Width, size.Height );
        m_inkControl.EditingMode = InkCanvasEditingMode.EraseByPoint;
      }
      else if( SurfaceToolEnum.EraseByStroke == tool )
      {
        m_inkControl.EditingMode = InkCanvasEditingMode.EraseByStroke;
      }
      else if( SurfaceToolEnum.Select == tool )
      {
        m_inkControl.EditingMode = InkCanvasEditingMode.Select;
      }
      else
      {
        m_inkControl.EditingMode = InkCanvasEditingMode.None;
      }
    }

    public System.Windows.Forms.Control AsControl()
    {
      return m_hostControl;
    }

    public void SetFocus()
    {
      m_hostControl.Focus();
      m_inkControl.Focus();
    }
  }
}
