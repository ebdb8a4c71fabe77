/*
 * Measures rendered string sizes with GDI+ and rounds them up to whole pixels. It uses either the
 * caller's Graphics or one made from a 1x1 bitmap.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Nortenia.Commons.UI
{
	public static class GuiTextUtility
	{
		/// <summary>
		/// Width and height are maxed separately, so the result may combine two different strings.
		/// An empty array gives 0x0.
		/// </summary>
		public static Size MaxStringSize(Graphics g, Font font, string[] strings) 
		{
			SizeF maxSize = SizeF.Empty;
			foreach(string s in strings)
			{
				SizeF size = g.MeasureString(s, font);
				if(size.Width > maxSize.Width)
					maxSize.Width = size.Width;
				if(size.Height > maxSize.Height)
					maxSize.Height = size.Height;
			}
			return new Size((int) System.Math.Ceiling(maxSize.Width),
				(int) System.Math.Ceiling(maxSize.Height));
		}

		public static int MeasureStringWidth(string text, Font font)
		{
			return MaxStringWidth(AsEnumerable(text), font);
		}

		public static IEnumerable<T> AsEnumerable<T>(T item)
		{
			yield return item;
		}

		/// <summary>
		/// A throwaway 1x1 bitmap supplies a Graphics when none is at hand. An empty sequence gives
		/// 0.
		/// </summary>
		public static int MaxStringWidth(IEnumerable<string> textItems, Font font)
		{
			int maxWidth = 0;

			using(Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				foreach (string text in textItems)
				{
					int strWidth = MeasureStringWidth(g, text, font);
					maxWidth = System.Math.Max(maxWidth, strWidth);
				}
			}
			return maxWidth;
		}

		private static int MeasureStringWidth(Graphics g, string text, Font font)
		{
			return (int) System.Math.Ceiling(g.MeasureString(text, font).Width);
		}
	}
}
