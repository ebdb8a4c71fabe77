using System.Drawing;
using System.Drawing.Drawing2D;

namespace Nortenia.Commons.Graphic
{
	public static class RoundedCorners
	{
		/// <summary>
		/// Each corner arc sits in a square of side 2*cornerRadius. For rect (0,0,100,50) and
		/// radius 10, the top-right arc box is (80,0,20,20).
		/// </summary>
		public static GraphicsPath PathFor( RectangleF rect, float cornerRadius )
		{
			var roundedRect = new GraphicsPath();

			// Draw a line for the top edge of the rectangle.
			roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.X + rect.Width - (cornerRadius * 2), rect.Y);

			// Draw an arc for the top-right corner of the rectangle.
			roundedRect.AddArc(
				rect.X + rect.Width - (cornerRadius * 2),
				rect.Y,
				cornerRadius * 2,
				cornerRadius * 2,
				270,
				90);

			// Draw the right edge of the rectangle.
			roundedRect.AddLine(
				rect.X + rect.Width,
				rect.Y + cornerRadius,
				rect.X + rect.Width,
				rect.Y + rect.Height - (cornerRadius * 2));

			// Draw the arc for the lower-right corner of the rectangle.
			roundedRect.AddArc(
				rect.X + rect.Width - (cornerRadius * 2),
				rect.Y + rect.Height - (cornerRadius * 2),
				cornerRadius * 2,
				cornerRadius * 2,
				0,
				90);

			// Draw the bottom edge of the rectangle.
			roundedRect.AddLine(
				rect.X + rect.Width - (cornerRadius * 2),
				rect.Y + rect.Height,
				rect.X + cornerRadius,
				rect.Y + rect.Height);

			// Draw the arc for the lower-left corner of the rectangle.
			roundedRect.AddArc(
				rect.X,
				rect.Y + rect.Height - (cornerRadius * 2),
				cornerRadius * 2,
				cornerRadius * 2,
				90,
				90);

			// Draw the left edge of the rectangle.
			roundedRect.AddLine(
				rect.X,
				rect.Y + rect.Height - (cornerRadius * 2),
				rect.X,
				rect.Y + cornerRadius);

			// Draw the arc for the upper-left corner of the rectangle.
			roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);

			// Close the path for the rectangle.
			roundedRect.CloseFigure();

			// The caller owns the returned GraphicsPath and must dispose of it.
			return roundedRect;
		}
	}
}
