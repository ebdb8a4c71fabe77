/*
 * Holds the font and the point-size range that BestFitTextRenderer searches, plus the alignment
 * and trimming it uses when drawing. The font can be swapped later, while the other values stay
 * fixed.
 */
using System.Drawing;

namespace Nortenia.Commons.UI
{
	public class TextParams
	{
		/// <summary>
		/// This overload keeps the defaults of near alignment on both axes and character trimming.
		/// The renderer uses only the font family and builds its own font at each trial size.
		/// </summary>
		public TextParams(Font font, int smallestPointSize, int largestPointSize)
		{
			m_font = font;
			m_smallestPointSize = smallestPointSize;
			m_largestPointSize = largestPointSize;
		}

		public TextParams(Font font, int smallestPointSize, int largestPointSize, StringAlignment horizontalAlignment, StringAlignment verticalAlignment, StringTrimming trimming)
			: this(font, smallestPointSize, largestPointSize)
		{
			m_horizontalAlignment = horizontalAlignment;
			m_verticalAlignment = verticalAlignment;
			m_trimming = trimming;
		}

		/// <summary>
		/// The range is inclusive and is searched from the largest size down. The smallest size
		/// must be above 0, because 0 means no fit.
		/// </summary>
		private readonly int m_smallestPointSize;
		private readonly int m_largestPointSize;
		private Font m_font;
		private readonly StringAlignment m_horizontalAlignment = StringAlignment.Near;
		private readonly StringAlignment m_verticalAlignment = StringAlignment.Near;
		private readonly StringTrimming m_trimming = StringTrimming.Character;

		public int SmallestPointSize { get { return m_smallestPointSize; } }
		public int LargestPointSize { get { return m_largestPointSize; } }
		public StringTrimming Trimming { get { return m_trimming; } }
		public StringAlignment HorizontalAlignment { get { return m_horizontalAlignment; } }
		public StringAlignment VerticalAlignment { get { return m_verticalAlignment; } }
		public Font Font { get { return m_font; } set { m_font = value; } }
	}
}
