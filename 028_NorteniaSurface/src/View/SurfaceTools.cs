/*
 * Turns a tool choice into an object that drives one layer canvas's mouse input. Create maps the
 * enum to a tool and falls back to NoTool, which keeps the requested type. StartToolUse binds a
 * tool to one canvas at a time and calls its Attach hook, and EndToolUse calls Detach and unbinds
 * it; the base hook switches the canvas's own selection off, and only SelectTool turns it back on.
 * The two zone tools listen to the mouse while attached and draw a preview shape on the canvas.
 * They pass a finished shape to the fog view model only if it passes its IsValid check. State goes
 * from NotSelectedTool to Ready, to InUse while drawing, and back to Ready.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Nortenia.Commons.Wpf.Controls;
using Nortenia.Commons.Wpf.Shapes;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.View
{
  /// <summary>
  /// The tools of a layer's canvas: none, selection, and drawing rectangular or polygonal fog
  /// zones.
  /// </summary>
  public static class SurfaceTools
  {
    public static ISurfaceTool Create( SurfaceToolEnum toolType, FogOfWarViewModel fogOfWar )
    {
      if( SurfaceToolEnum.Select == toolType ) return new SelectTool();
      if( SurfaceToolEnum.DrawZoneRectangle == toolType ) return new ZoneRectangleTool( fogOfWar );
      if( SurfaceToolEnum.DrawZonePolygon == toolType ) return new ZonePolygonTool( fogOfWar );
      // Every other value, such as an ink tool, yields a tool whose only effect is turning canvas
      // selection off.
      return new NoTool( toolType );
    }

    public abstract class SurfaceTool : ISurfaceTool
    {
      private readonly SurfaceToolEnum m_toolType;
      private IInputElementContainer m_canvas;

      protected SurfaceTool( SurfaceToolEnum toolType )
      {
        m_toolType = toolType;
        State = ToolState.NotSelectedTool;
      }

      public Point StartPosition { get; protected set; }
      public Point CurrentPosition { get; protected set; }
      public ToolState State { get; protected set; }

      public SurfaceToolEnum ToolType
      {
        get { return m_toolType; }
      }

      protected IInputElementContainer Canvas
      {
        get { return m_canvas; }
      }

      public void StartToolUse( IInputElementContainer canvas )
      {
        // A tool already attached is detached first, so its mouse handlers are never registered on
        // two canvases, or twice on one.
        if( null != m_canvas ) EndToolUse();
        // The canvas is stored before Attach because the handlers that Attach registers read it
        // through Canvas.
        m_canvas = canvas;
        State = ToolState.Ready;
        Attach( canvas );
      }

      public void EndToolUse()
      {
        if( null == m_canvas ) return;
        // Detach runs before the canvas is cleared because removing a preview still needs Canvas.
        Detach( m_canvas );
        m_canvas = null;
        State = ToolState.NotSelectedTool;
      }

      protected virtual void Attach( IInputElementContainer canvas )
      {
        canvas.DisableSelect();
      }

      protected virtual void Detach( IInputElementContainer canvas )
      {
      }
    }

    /// <summary>
    /// No tool: the canvas neither selects nor draws.
    /// </summary>
    public class NoTool : SurfaceTool
    {
      public NoTool( SurfaceToolEnum toolType )
        : base( toolType )
      {
      }
    }

    /// <summary>
    /// The canvas selects, moves and resizes its shapes.
    /// </summary>
    public class SelectTool : SurfaceTool
    {
      public SelectTool()
        : base( SurfaceToolEnum.Select )
      {
      }

      protected override void Attach( IInputElementContainer canvas )
      {
        // The base hook is not called, so selection is switched on instead of off.
        canvas.EnableSelect();
      }

      protected override void Detach( IInputElementContainer canvas )
      {
        canvas.DisableSelect();
      }
    }

    /// <summary>
    /// Drag out a rectangle; on release it becomes a new fog zone.
    /// </summary>
    public class ZoneRectangleTool : SurfaceTool
    {
      private readonly FogOfWarViewModel m_fogOfWar;
      private Rectangle m_preview;

      public ZoneRectangleTool( FogOfWarViewModel fogOfWar )
        : base( SurfaceToolEnum.DrawZoneRectangle )
      {
        m_fogOfWar = fogOfWar;
      }

      protected override void Attach( IInputElementContainer canvas )
      {
        base.Attach( canvas );
        canvas.MouseLeftButtonDown += OnDown;
        canvas.MouseMove += OnMove;
        canvas.MouseLeftButtonUp += OnUp;
      }

      protected override void Detach( IInputElementContainer canvas )
      {
        canvas.MouseLeftButtonDown -= OnDown;
        canvas.MouseMove -= OnMove;
        canvas.MouseLeftButtonUp -= OnUp;
        RemovePreview();
      }

      private void OnDown( object sender, MouseButtonEventArgs e )
      {
        StartPosition = CurrentPosition = e.GetPosition( Canvas );
        State = ToolState.InUse;
        // The dash array is in multiples of the stroke thickness, so with thickness 1 the border
        // shows dashes of 4 units and gaps of 2.
        m_preview = new Rectangle { Stroke = new SolidColorBrush( m_fogOfWar.ZoneBorderColor ), StrokeThickness = 1, StrokeDashArray = new DoubleCollection { 4, 2 } };
        Canvas.AddChild( m_preview );
        Canvas.SetPosition( m_preview, StartPosition.X, StartPosition.Y );
        // Capturing the mouse keeps move and release events coming to this canvas when the pointer
        // leaves it, so the drag still ends in OnUp.
        Canvas.CaptureMouse();
        e.Handled = true;
      }

      private void OnMove( object sender, MouseEventArgs e )
      {
        if( ToolState.InUse != State ) return;
        CurrentPosition = e.GetPosition( Canvas );
        // A Rect built from two points puts its corners in order, so dragging up or left works
        // too: start (50,40) and pointer (20,10) give X 20, Y 10, width 30 and height 30.
        var rect = new Rect( StartPosition, CurrentPosition );
        Canvas.SetPosition( m_preview, rect.X, rect.Y );
        m_preview.Width = rect.Width;
        m_preview.Height = rect.Height;
      }

      private void OnUp( object sender, MouseButtonEventArgs e )
      {
        if( ToolState.InUse != State ) return;
        CurrentPosition = e.GetPosition( Canvas );
        // Capture and preview are dropped and the tool returns to Ready before the zone is made,
        // so a rejected shape leaves nothing behind and the next press starts afresh.
        Canvas.ReleaseMouseCapture();
        RemovePreview();
        State = ToolState.Ready;
        var zone = new EditableRectangle( new Rect( StartPosition, CurrentPosition ) );
        // Only a shape that passes IsValid reaches the fog view model; the release is marked
        // handled either way.
        if( zone.IsValid ) m_fogOfWar.UserAddedRectangularZone( zone );
        e.Handled = true;
      }

      private void RemovePreview()
      {
        if( null == m_preview ) return;
        Canvas.RemoveChild( m_preview );
        m_preview = null;
      }
    }

    /// <summary>
    /// Click the corners one by one; a double click closes the polygon into a new fog zone.
    /// </summary>
    public class ZonePolygonTool : SurfaceTool
    {
      private readonly FogOfWarViewModel m_fogOfWar;
      private Polyline m_preview;

      public ZonePolygonTool( FogOfWarViewModel fogOfWar )
        : base( SurfaceToolEnum.DrawZonePolygon )
      {
        m_fogOfWar = fogOfWar;
      }

      protected override void Attach( IInputElementContainer canvas )
      {
        base.Attach( canvas );
        canvas.MouseLeftButtonDown += OnDown;
        canvas.MouseMove += OnMove;
      }

      protected override void Detach( IInputElementContainer canvas )
      {
        canvas.MouseLeftButtonDown -= OnDown;
        canvas.MouseMove -= OnMove;
        RemovePreview();
      }

      private void OnDown( object sender, MouseButtonEventArgs e )
      {
        CurrentPosition = e.GetPosition( Canvas );
        e.Handled = true;
        if( null == m_preview )
        {
          StartPosition = CurrentPosition;
          State = ToolState.InUse;
          m_preview = new Polyline { Stroke = new SolidColorBrush( m_fogOfWar.ZoneBorderColor ), StrokeThickness = 1 };
          // The start point is added twice. The last point always follows the pointer (see OnMove)
          // as a rubber band, and the point before it stays fixed.
          m_preview.Points.Add( CurrentPosition );
          m_preview.Points.Add( CurrentPosition );
          Canvas.AddChild( m_preview );
          Canvas.SetPosition( m_preview, 0, 0 );
          return;
        }
        // A single click fixes the rubber-band point where it is and adds a new one that follows
        // the pointer. For example, click A gives [A,A], moving to B gives [A,B], and clicking B
        // gives [A,B,B].
        if( e.ClickCount < 2 )
        {
          m_preview.Points.Add( CurrentPosition );
          return;
        }
        // A double click arrives as a press with ClickCount 1, which already added a point, and
        // then a press with ClickCount 2. Dropping the trailing rubber-band point leaves each
        // clicked corner once, so [A,B,C,C] becomes [A,B,C].
        var points = new PointCollection( m_preview.Points );
        points.RemoveAt( points.Count - 1 );
        RemovePreview();
        State = ToolState.Ready;
        var polygon = new EditablePolygon( points );
        // An invalid polygon is dropped without notice; by then the preview is gone and the tool
        // is Ready again.
        if( !polygon.IsValid ) return;
        polygon.CloseFigure();
        m_fogOfWar.UserAddedZonePolygon( polygon );
      }

      private void OnMove( object sender, MouseEventArgs e )
      {
        if( null == m_preview ) return;
        CurrentPosition = e.GetPosition( Canvas );
        m_preview.Points[m_preview.Points.Count - 1] = CurrentPosition;
      }

      private void RemovePreview()
      {
        if( null == m_preview ) return;
        Canvas.RemoveChild( m_preview );
        m_preview = null;
      }
    }
  }
}
