/*
 * A disposable pairing of font and color that can style a Control, draw or measure strings, and
 * copy itself. It raises events when the font or the brush color changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	public interface ITextBrush :
      IDisposable
	{
		event EventHandler FontChanged;
		event EventHandler BrushColorChanged;

		//Properties
		Font Font { get; }
		Color BrushColor { get; set; }
		SolidBrush Brush { get; }
      FontStyle FontStyle { get; set; }

		//Methods
		void ApplyTo(Control ctrl);

		void DrawString(
         Graphics g, string s, StringFormat format,
         RectangleF bounds, PointF insertionPoint, float lineHeight);

		void DrawString(
         Graphics g, string s,
         RectangleF bounds, StringFormat format);

      SizeF MeasureString(
         Graphics g, string str, SizeF maxSize);

		ITextBrush Copy();
	}
}
