/*
 * Draws a string into a rectangle at the largest point size that fits, falling back to an
 * abbreviation when the full text fits at no size in the allowed range. DrawText asks
 * selectRenderingParams for a choice. That method scales the bounds through
 * calcTextBoundingRectangle, then lets tryPointSize walk the point sizes downward, measuring each
 * one with the given Graphics, and returns a RenderingParams or null. Render is the instance entry
 * point: it passes the stored color and TextParams, a scaling factor of 1 and the first character
 * as the abbreviation.
 */
using System.Drawing;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.UI
{
	public class BestFitTextRenderer : ITextRenderer,
		ICopyable<ITextRenderer>
	{
		private Color m_textColor;
		private TextParams m_textParams;

		public BestFitTextRenderer(Color textColor, TextParams textParams)
		{
			m_textColor = textColor;
			m_textParams = textParams;
		}

		public Color TextColor
		{
			get { return m_textColor; }
			set { m_textColor = value; }
		}

		public Font Font
		{
			get { return m_textParams.Font; }
			set { m_textParams.Font = value; }
		}

		/// <summary>
		/// Needs text of at least one character, because the abbreviation is taken with
		/// Substring(0,1). The bool result of DrawText is dropped.
		/// </summary>
		public void Render(Graphics graphics, Rectangle containingRectangle, string text)
		{
			DrawText(graphics, 1.0f, m_textColor, containingRectangle, text, text.Substring(0,1), m_textParams);
		}

		/// <summary>
		/// Returns false and draws nothing when neither the text nor the abbreviation fits.
		/// Otherwise it draws the chosen string with a temporary font of the chosen size in the
		/// font family of textParams. NoWrap keeps the text on one line, and Trimming governs what
		/// is cut when the width still exceeds the bounds.
		/// </summary>
		public static bool DrawText(Graphics g, 
			float scalingFactor,
			Color color, 
			Rectangle bounds, 
			string text,
			string abbreviation,
			TextParams textParams)
		{
			RenderingParams selectedParams =
				selectRenderingParams(g, scalingFactor, text, abbreviation, ref bounds, textParams);

			// Only render if either the full text or abbreviated text fits
			if (null == selectedParams)
			{
				return false;
			}
			else
			{
				using(var brush = new SolidBrush(color))
				using (Font font = new Font(textParams.Font.FontFamily, selectedParams.SelectedPointSize))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = textParams.HorizontalAlignment;
					format.LineAlignment = textParams.VerticalAlignment;
					format.Trimming = textParams.Trimming;
					format.FormatFlags = StringFormatFlags.NoWrap;

					g.DrawString(selectedParams.SelectedText, font, brush, bounds, format);
				}

				return true;
			}
		}

		/// <summary>
		/// The copy shares the same TextParams object, so setting Font on either renderer changes
		/// both.
		/// </summary>
		public ITextRenderer Copy()
		{
			return new BestFitTextRenderer(m_textColor, m_textParams);
		}

		/// <summary>
		/// Example: with sizes 8 to 12 and a 100x20 box, if the full text is 110 wide at 12 and 95
		/// wide at 11, size 11 is chosen. If the text fits at no size, the same search is repeated
		/// for the abbreviation.
		/// </summary>
		public static RenderingParams selectRenderingParams(Graphics g,
			float scalingFactor,
			string text,
			string abbreviation,
			ref Rectangle bounds,
			TextParams textParams)
		{
			SizeF maxSize = calcTextBoundingRectangle(scalingFactor, ref bounds);

			// Try initially
			SizeF renderedSize;
			int selectedPointSize = tryPointSize(g, text, maxSize, textParams, out renderedSize);
			if (0 == selectedPointSize)
			{
				text = abbreviation;

				// See if we can fit in the abbreviated text
				selectedPointSize = tryPointSize(g, text, maxSize, textParams, out renderedSize);
			}

			// Could not fit within available space
			if (0 == selectedPointSize)
			{
				return null;
			}
			else
			{
				return new RenderingParams(text, selectedPointSize, renderedSize);
			}
		}

		/// <summary>
		/// A factor below 1 shrinks the measuring box, for instance 0.8 on 100x20 gives 80x16.
		/// Factors of 1 or more never enlarge it.
		/// </summary>
		private static SizeF calcTextBoundingRectangle(float scalingFactor, ref Rectangle bounds)
		{
			if (scalingFactor >= 1.0f)
			{
				return bounds.Size;
			}
			else
			{
				return new SizeF(bounds.Width*scalingFactor, bounds.Height*scalingFactor);
			}
		}

		/// <summary>
		/// Returns 0 as the sign of no fit, so SmallestPointSize must be above 0. Nothing is tried
		/// when LargestPointSize is below SmallestPointSize.
		/// </summary>
		private static int tryPointSize(Graphics g,
			string text,
			SizeF maxSize,
			TextParams textParams,
			out SizeF renderSize)
		{
			for (int pointSize = textParams.LargestPointSize; pointSize >= textParams.SmallestPointSize; pointSize--)
			{
				using (Font font = new Font(textParams.Font.FontFamily, pointSize))
				{
					renderSize = g.MeasureString(text, font);

					// Normal success. Text fits into box.
					if (renderSize.Width < maxSize.Width && renderSize.Height < maxSize.Height)
					{
						return pointSize;
					}
					// Text is taller than box but we can't shrink the
					// text anymore so we have to break into normal rendering
					else if (renderSize.Height < maxSize.Height
						&& pointSize == textParams.SmallestPointSize)
					{
						return pointSize;
					}
				}
			}

			renderSize = SizeF.Empty;

			// Text does not fit into box
			return 0;
		}

		/// <summary>
		/// Immutable result of selection: the string to draw, its point size and its measured size
		/// at that point size.
		/// </summary>
		public class RenderingParams
		{
			private readonly int m_selectedPointSize;
			private readonly SizeF m_renderedSize;
			private readonly string m_selectedText;

			public RenderingParams(string selectedText, int selectedPointSize, SizeF renderedSize)
			{
				m_selectedText = selectedText;
				m_selectedPointSize = selectedPointSize;
				m_renderedSize = renderedSize;
			}

			public int SelectedPointSize { get { return m_selectedPointSize; } }
			public string SelectedText { get { return m_selectedText; } }
			public SizeF RenderedSize { get { return m_renderedSize; } }
		}
	}
}
