using System.Collections.Generic;
using System.Drawing;
using Nortenia.Commons.Geometry;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  /// <summary>
  /// Grid settings, each with its own change event, plus conversions between pixels, world units
  /// and cells.
  /// </summary>
  public interface ISurfaceGrid
  {
    Color Color { get; set; }
	  int Thickness { get; set; }
	  bool IsVisible { get; set; }
	  GridCellShape CellShape { get; set; }
	  Point GridOrigin { get; set; }
	  int CellSizeInPixels { get; set; }
	  /// <summary>
	  /// Example: 20 world units per cell makes 20 feet one cell.
	  /// </summary>
	  int CellSizeInWorldUnits { get; set; }
	  int MinimumCellSize { get; set; }
    event System.EventHandler CellSizeInPixelsChanged;
    event System.EventHandler GridOriginChanged;
    event System.EventHandler CellSizeInWorldUnitsChanged;
    event System.EventHandler CellShapeChanged;
    event System.EventHandler ColorChanged;
    event System.EventHandler ThicknessChanged;
    event System.EventHandler IsVisibleChanged;
		/// <summary>
		/// GridChanged is separate from the per-property events above.
		/// </summary>
		event System.EventHandler GridChanged;
    void UpdateFrom(ISurfaceGrid other);
		void Shift(Direction direction);

    Point GetCenter(GridLocation gridLoc);

		IEnumerable<Point> GetReferencePoints(GridLocation location);

		Rectangle ToGridRectangle(GridLocation gridLoc);

		/// <summary>
		/// Convert the worldCells to gridCells.  E.G.  20 feet will be 1 if the gridSize is 20 world units.  
    /// Pass in 0 decimalPlaces to get a whole number.    
		/// </summary>
		float WorldUnitsToCells(float worldUnits, int decimalPlaces);

    int WorldUnitsToWholeCells(float worldUnits);

    int WorldUnitsToPixels(float worldUnits);

    /// <summary>
		/// Converts a size in pixels to one in grids (small to large).
		/// Uses the Grid size for the math.  
		/// </summary>
		Size SizeInGridSquares( Size sizeInPixels );

	  /// <summary>
	  /// Converts the x and y location (presumed to be in pixels) to a grid location that represents where 
    /// on the map background the pixel location is.  
	  /// </summary>
	  GridLocation ToGridLocation(int mapX, int mapY);

	  /// <summary>
    /// Rounds a Point of any size to a spot on the Grid.  
	  /// </summary>
    Point SnapPoint(Point pt, Size objectSize);  
  }
}
