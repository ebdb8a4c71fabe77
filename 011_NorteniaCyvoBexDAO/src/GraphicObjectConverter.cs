/*
 * Converts points, colors, color schemes, rectangles and sizes between drawing types and their
 * serialized data records, in both directions. Null data maps to empty values for points and
 * rectangles and to null for color schemes. Colors are stored as strings that ColorUtility writes
 * and parses.
 */
using System.Drawing;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Data.Common.V1;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace Nortenia.CyvoBex.DAO
{
	public static class GraphicObjectConverter
	{
		/// <summary>
		/// A 2D point carries no Z, so Z is left unset in the data and reads back through FromData
		/// as part of a Point3D.
		/// </summary>
		public static PointData ToData( Point point )
		{
			return new PointData { X = point.X, Y = point.Y };
		}

		public static PointData ToData( Point3D point )
		{
			return new PointData { X = point.X, Y = point.Y, Z = point.Z };
		}

		public static Point3D FromData( PointData dat )
		{
			if ( null == dat )
			{
				return Point3D.Empty;
			}
			return new Point3D( dat.X, dat.Y, dat.Z );
		}

		public static string ColorToData( Color color )
		{
			return ColorUtility.ToString( color );
		}

		public static Color ColorFromData( string data )
		{
			return ColorUtility.ParseColor( data );
		}

		public static ColorSchemeData ToData( ColorScheme colorScheme )
		{
			if ( null == colorScheme ) return null;

			return new ColorSchemeData
			            {
			            	ForegroundColor = ColorUtility.ToString( colorScheme.Foreground ),
							BackgroundColor = ColorUtility.ToString( colorScheme.Background ),
			            };
		}

		/// <summary>
		/// Returns null unless both raw color fields were set, so a scheme missing either color is
		/// treated as absent rather than parsed.
		/// </summary>
		public static ColorScheme FromData( ColorSchemeData data )
		{
			if( null == data || null == data.__BackgroundColor ||
				null == data.__ForegroundColor ) return null;

			return new ColorScheme( ColorUtility.ParseColor( data.ForegroundColor ),
									ColorUtility.ParseColor( data.BackgroundColor ) );
		}

		public static RectangleData ToData( Rectangle rectangle )
		{
			return new RectangleData
			{
				X = rectangle.X,
				Y = rectangle.Y,
				Width = rectangle.Width,
				Height = rectangle.Height
			};
		}

		/// <summary>
		/// Null data yields Rectangle.Empty, which cannot be told apart from a stored zero
		/// rectangle.
		/// </summary>
		public static Rectangle FromData( RectangleData dat )
		{
			if ( null == dat )
				return Rectangle.Empty;

			return new Rectangle( dat.X, dat.Y, dat.Width, dat.Height);
		}

		public static SizeData ToData( Size size )
		{
			return new SizeData
			{
				Width = size.Width,
				Height = size.Height
			};
		}

		public static Size FromData( SizeData size )
		{
			return new Size( size.Width, size.Height );
		}
	}
}
