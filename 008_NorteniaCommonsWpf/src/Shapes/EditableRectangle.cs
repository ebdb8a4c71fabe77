/*
 * A WPF Shape for an axis-aligned rectangle whose top-left and size live in m_rect. Position
 * delegates to Bounds, which updates m_rect and mirrors size changes onto the element's Width and
 * Height. Bounds raises BoundsChanged on any change and PositionChanged only when the top-left
 * moved. The starting top-left given to the constructor stays fixed, and Offset is measured from
 * it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Wpf.Shapes
{
  using Geometry = System.Windows.Media.Geometry;

  public class EditableRectangle : Shape, IMoveableShape
  {
    private Rect m_rect;
    private readonly RectangleGeometry m_geometry;
    private readonly Point m_initialPosition;

    public event EventHandler PositionChanged;
    public event EventHandler BoundsChanged;

    /// <summary>
    /// ul is the upper-left corner and lr the lower-right. Example: (10,20) and (110,70) give
    /// Rect(10,20,100,50). If lr lies left of or above ul, the size is negative and the Rect
    /// constructor throws.
    /// </summary>
    public EditableRectangle( Point ul, Point lr ) :
      this(new Rect(ul.X, ul.Y, lr.X - ul.X, lr.Y - ul.Y))
    {
      //Set values in above constructor
    }

    public EditableRectangle( Rect rect )
    {
      m_rect = rect;

      // Built once from the starting rect; later sizes reach the drawing through Width and Height,
      // with Stretch.Fill scaling it.
      m_geometry = new RectangleGeometry( m_rect );
      Width = rect.Width;
      Height = rect.Height;
      Fill = Brushes.Transparent;
      Stretch = Stretch.Fill;
      m_initialPosition = new Point( rect.X, rect.Y );
    }

    public EditableRectangle( double x, double y, double width, double height ) :
      this( new Rect( x, y, width, height ) )
    {
    }

    public bool IsValid
    {
      get
      {
        // Requires a non-empty rect whose Left and Top pass IsValidValue and whose Width and
        // Height pass IsValidNonZero.
        return
          !m_rect.IsEmpty &&
          m_rect.Left.IsValidValue() &&
          m_rect.Top.IsValidValue() &&
          m_rect.Width.IsValidNonZero() &&
          m_rect.Height.IsValidNonZero();
      }
    }
    
    /// <summary>
    /// Compares x and y by runtime type and rect, ignoring the instance it is called on; two nulls
    /// or the same reference count as equal.
    /// </summary>
    public bool Equals( EditableRectangle x, EditableRectangle y )
    {
      if( x == y )
        return true;
      if( x == null )
        return false;
      if( y == null )
        return false;
      if( x.GetType() != y.GetType() )
        return false;
      return x.m_rect.Equals( y.m_rect );
    }
    
    public int GetHashCode( EditableRectangle obj )
    {
      // obj must not be null.
      return obj.m_rect.GetHashCode();
    }

    public ShapeEnum ShapeDescriptor
    {
      get { return ShapeEnum.Rectangle; }
    }

    protected override Geometry DefiningGeometry
    {
      get { return m_geometry; }
    }

    public Geometry Geometry
    {
      get { return m_geometry; }
    }

    public Point Position
    {
      get { return m_rect.TopLeft; }
      set
      {
        if( m_rect.TopLeft.Equals( value ) )
          return;

        // Keeps the size and lets the Bounds setter update the rect and raise the events.
        Bounds = new Rect( value.X, value.Y, m_rect.Width, m_rect.Height );
      }
    }

    public Rect Bounds
    {
      get { return m_rect; }
      set
      {
        // An unchanged rect returns here, so it raises no events.
        if( m_rect.TopLeft == value.TopLeft && m_rect.Size == value.Size )
          return;

        bool sizeOrPositionChanged = false;
        if( m_rect.TopLeft != value.TopLeft )
        {
          sizeOrPositionChanged = true;
          m_rect.X = value.X;
          m_rect.Y = value.Y;
        }

        bool sizeChanged = false;
        if( m_rect.Width != value.Width || m_rect.Height != value.Height )
        {
          m_rect.Width = value.Width;
          m_rect.Height = value.Height;
          Width = m_rect.Width;
          Height = m_rect.Height;
          sizeChanged = true;
        }

        // Example: moving (0,0,10,10) to (5,0,10,10) raises both events, while resizing it to
        // (0,0,20,10) raises only BoundsChanged.
        if( sizeOrPositionChanged | sizeChanged )
        {
          BoundsChanged.FireEvent( this, EventArgs.Empty );
        }

        if( sizeOrPositionChanged )
        {
          PositionChanged.FireEvent( this, EventArgs.Empty );
        }
      }
    }

    public Point Offset
    {
      // Example: started at (10,20) and now at (15,30), the Offset is (5,10).
      get { return new Point( Position.X - m_initialPosition.X, Position.Y - m_initialPosition.Y ); }
    }

    public Point[] Points
    {
      // Two corners only: top-left, then bottom-right.
      get { return new[] { m_rect.TopLeft, m_rect.BottomRight }; }
    }

    public double X
    {
      get { return m_rect.X; }
    }

    public double Y
    {
      get { return m_rect.Y; }
    }



    /// <summary>
    /// The clone is constructed from the current corners, so its InitialPosition is this
    /// rectangle's current top-left and its Offset starts at (0,0). The Bounds assignment in the
    /// initializer finds no change and raises nothing.
    /// </summary>
    public object Clone()
    {
      EditableRectangle result = new EditableRectangle( m_rect.TopLeft, m_rect.BottomRight )
                                   {
                                     Stroke = Stroke,
                                     StrokeThickness = StrokeThickness,
                                     Fill = Fill,
                                     Stretch = Stretch,
                                     DataContext = DataContext,
                                     Bounds = Bounds
                                   };
      return result;
    }

    public void SyncGeometry( Geometry geo )
    {
      RectangleGeometry rect = geo as RectangleGeometry;
      // Geometries of other types are left unchanged.
      if( null != rect )
      {
        rect.Rect = Bounds;
      }
    }


    public Point InitialPosition
    {
      get { return m_initialPosition; }
    }
  }
}
