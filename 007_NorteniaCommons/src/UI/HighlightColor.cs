/*
 * Makes a translucent version of a base color for highlighting by turning a percentage opacity
 * into an alpha channel value.
 */
using System;
using System.Drawing;

namespace Nortenia.Commons.UI
{
	public class HighlightColor
	{
		private const int DEFAULT_HIGHLIGHT_OPACITY = 75;
		public static readonly HighlightColor YELLOW = new HighlightColor(Color.Yellow);

		private Color baseColor;
		private Color drawingColor;

		public HighlightColor(Color baseColor) : this(baseColor, DEFAULT_HIGHLIGHT_OPACITY) { }
		
		public HighlightColor(Color baseColor, int opacity)
		{
			this.baseColor = baseColor;
			// Example: the default 75 percent gives 0.75 * 255 = 191.25, rounded to 191. Values
			// above 100 give an alpha over 255, which Color.FromArgb rejects.
			int alphaValue = (int)Math.Round(opacity / 100.0f * 255.0f);
			drawingColor = Color.FromArgb(alphaValue, baseColor);
		}

		public static Color FromBase(Color baseColor, int opacity)
		{
			return new HighlightColor(baseColor, opacity).DrawingColor;
		}

		public Color BaseColor { get { return baseColor; } }

		public Color DrawingColor { get { return drawingColor; } }

		/// <summary>
		/// Takes a raw alpha from 0 to 255, not a percentage, and keeps the base color.
		/// </summary>
		public void SetTransparency(int alphaValue)
		{
			if (drawingColor.A == alphaValue) return;

			drawingColor = Color.FromArgb(alphaValue, baseColor);
		}
	}
}
