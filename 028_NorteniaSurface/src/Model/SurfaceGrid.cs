/*
 * Holds the grid settings of a surface and converts between pixel positions, cells and world
 * units. Every property setter except MinimumCellSize goes through Set, which ignores unchanged
 * values and raises the property's own event before GridChanged. Cell geometry is measured from
 * GridOrigin in steps of CellSizeInPixels, so changing either one moves every cell. World-unit
 * conversions divide by CellSizeInWorldUnits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nortenia.Commons.Geometry;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.Surface.Model
{
  /// <summary>
  /// The grid laid over a surface: cells of CellSizeInPixels starting at GridOrigin, each cell
  /// standing for CellSizeInWorldUnits (e.g. 5 feet). Every setting raises its own event and
  /// GridChanged.
  /// </summary>
  public class SurfaceGrid : ISurfaceGrid
  {
    private Color m_color = Color.Black;
    private int m_thickness = 1;
    private bool m_isVisible;
    private GridCellShape m_cellShape = GridCellShape.Square;
    private Point m_gridOrigin = Point.Empty;
    /// <summary>
    /// Default cells are 50 pixels, each worth 5 world units, so one world unit draws as 10 pixels.
    /// </summary>
    private int m_cellSizeInPixels = 50;
    private int m_cellSizeInWorldUnits = 5;
    private int m_minimumCellSize = 10;

    public event EventHandler CellSizeInPixelsChanged;
    public event EventHandler GridOriginChanged;
    public event EventHandler CellSizeInWorldUnitsChanged;
    public event EventHandler CellShapeChanged;
    public event EventHandler ColorChanged;
    public event EventHandler ThicknessChanged;
    public event EventHandler IsVisibleChanged;
    public event EventHandler GridChanged;

    private void Set<T>( ref T field, T value, EventHandler changed )
    {
      // Equal values raise nothing, so listeners see only actual changes.
      if( EqualityComparer<T>.Default.Equals( field, value ) ) return;
      field = value;
      if( null != changed ) changed( this, EventArgs.Empty );
      var gridChanged = GridChanged;
      if( null != gridChanged ) gridChanged( this, EventArgs.Empty );
    }

    public Color Color
    {
      get { return m_color; }
      set { Set( ref m_color, value, ColorChanged ); }
    }

    public int Thickness
    {
      get { return m_thickness; }
      set { Set( ref m_thickness, value, ThicknessChanged ); }
    }

    public bool IsVisible
    {
      get { return m_isVisible; }
      set { Set( ref m_isVisible, value, IsVisibleChanged ); }
    }

    public GridCellShape CellShape
    {
      get { return m_cellShape; }
      set { Set( ref m_cellShape, value, CellShapeChanged ); }
    }

    public Point GridOrigin
    {
      get { return m_gridOrigin; }
      set { Set( ref m_gridOrigin, value, GridOriginChanged ); }
    }

    /// <summary>
    /// Never below MinimumCellSize.
    /// </summary>
    public int CellSizeInPixels
    {
      get { return m_cellSizeInPixels; }
      // For example, 4 with a minimum of 10 stores 10.
      set { Set( ref m_cellSizeInPixels, Math.Max( value, m_minimumCellSize ), CellSizeInPixelsChanged ); }
    }

    public int CellSizeInWorldUnits
    {
      get { return m_cellSizeInWorldUnits; }
      set { Set( ref m_cellSizeInWorldUnits, value, CellSizeInWorldUnitsChanged ); }
    }

    public int MinimumCellSize
    {
      get { return m_minimumCellSize; }
      // No event is raised for this setting.
      set { m_minimumCellSize = value; }
    }

    public void UpdateFrom( ISurfaceGrid other )
    {
      // The minimum is copied first so the cell size copied after it is clamped against the other
      // grid's minimum, not this one's.
      MinimumCellSize = other.MinimumCellSize;
      Color = other.Color;
      Thickness = other.Thickness;
      IsVisible = other.IsVisible;
      CellShape = other.CellShape;
      GridOrigin = other.GridOrigin;
      CellSizeInPixels = other.CellSizeInPixels;
      CellSizeInWorldUnits = other.CellSizeInWorldUnits;
    }

    public void Shift( Direction direction )
    {
      // The origin moves by the direction's components, shifting every cell with it.
      GridOrigin = new Point( m_gridOrigin.X + direction.X, m_gridOrigin.Y + direction.Y );
    }

    public Rectangle ToGridRectangle( GridLocation gridLoc )
    {
      // For example, origin (5, 5), 50-pixel cells and cell (2, 1) give the rectangle at (105,
      // 55), 50 by 50.
      return new Rectangle( m_gridOrigin.X + gridLoc.X * m_cellSizeInPixels,
                            m_gridOrigin.Y + gridLoc.Y * m_cellSizeInPixels,
                            m_cellSizeInPixels, m_cellSizeInPixels );
    }

    public Point GetCenter( GridLocation gridLoc )
    {
      var rect = ToGridRectangle( gridLoc );
      // Halves use integer division, so the cell above has its centre at (130, 80), and an odd
      // size puts the centre toward the top-left.
      return new Point( rect.X + rect.Width / 2, rect.Y + rect.Height / 2 );
    }

    /// <summary>
    /// The cell's four corners and its centre.
    /// </summary>
    public IEnumerable<Point> GetReferencePoints( GridLocation location )
    {
      var rect = ToGridRectangle( location );
      yield return new Point( rect.Left, rect.Top );
      // Right and Bottom are X+Width and Y+Height, so these corners coincide with those of the
      // neighbouring cells.
      yield return new Point( rect.Right, rect.Top );
      yield return new Point( rect.Right, rect.Bottom );
      yield return new Point( rect.Left, rect.Bottom );
      yield return GetCenter( location );
    }

    public float WorldUnitsToCells( float worldUnits, int decimalPlaces )
    {
      // Math.Round here rounds halves to even: 12.5 units at 5 per cell is 2.5, which gives 2.
      return (float) Math.Round( worldUnits / m_cellSizeInWorldUnits, decimalPlaces );
    }

    public int WorldUnitsToWholeCells( float worldUnits )
    {
      // Rounds to the nearest whole cell rather than truncating, so 14 units at 5 per cell gives
      // 3.
      return (int) WorldUnitsToCells( worldUnits, 0 );
    }

    public int WorldUnitsToPixels( float worldUnits )
    {
      // For example, 12.5 units with 5 units and 50 pixels per cell give 125 pixels.
      return (int) Math.Round( worldUnits / m_cellSizeInWorldUnits * m_cellSizeInPixels );
    }

    /// <summary>
    /// Whole cells needed to cover the size, rounding up.
    /// </summary>
    public Size SizeInGridSquares( Size sizeInPixels )
    {
      // For example, 120 by 50 pixels at 50 per cell needs 3 by 1 cells.
      return new Size( (int) Math.Ceiling( (double) sizeInPixels.Width / m_cellSizeInPixels ),
                       (int) Math.Ceiling( (double) sizeInPixels.Height / m_cellSizeInPixels ) );
    }

    public GridLocation ToGridLocation( int mapX, int mapY )
    {
      // Floor keeps points left of or above the origin in negative cells: x = -1 with origin 0
      // gives cell -1, where truncation would give 0.
      return new GridLocation( (int) Math.Floor( (double) ( mapX - m_gridOrigin.X ) / m_cellSizeInPixels ),
                               (int) Math.Floor( (double) ( mapY - m_gridOrigin.Y ) / m_cellSizeInPixels ) );
    }

    /// <summary>
    /// Moves the point to the nearest cell corner; an object larger than one cell keeps its
    /// top-left on a corner as well.
    /// </summary>
    public Point SnapPoint( Point pt, Size objectSize )
    {
      // Rounding is half to even, so with origin 0 and 50-pixel cells, 74 snaps to 50, 75 to 100
      // and 125 to 100.
      int x = m_gridOrigin.X + (int) Math.Round( (double) ( pt.X - m_gridOrigin.X ) / m_cellSizeInPixels ) * m_cellSizeInPixels;
      int y = m_gridOrigin.Y + (int) Math.Round( (double) ( pt.Y - m_gridOrigin.Y ) / m_cellSizeInPixels ) * m_cellSizeInPixels;
      return new Point( x, y );
    }
  }
}
