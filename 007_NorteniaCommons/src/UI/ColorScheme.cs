using System;
using System.Drawing;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Foreground (glyph/text) and background (face) colour. Text form is "fg/bg", each part as
	/// written by ColorUtility.
	/// </summary>
	[Serializable]
	public class ColorScheme
	{
		private readonly Color m_foreground;
		private readonly Color m_background;

		public ColorScheme(Color foreground, Color background)
		{
			m_foreground = foreground;
			m_background = background;
		}

		public Color Foreground { get { return m_foreground; } }
		public Color Background { get { return m_background; } }

		public ColorScheme Copy()
		{
			return new ColorScheme(m_foreground, m_background);
		}

		public static ColorScheme FromString(string s)
		{
			// Exactly one '/' is allowed: "a" or "a/b/c" throws FormatException.
			string[] parts = s.Split('/');
			if (parts.Length != 2)
				throw new FormatException("Not a colour scheme: " + s);
			return new ColorScheme(ColorUtility.ParseColor(parts[0]), ColorUtility.ParseColor(parts[1]));
		}

		public string AsString()
		{
			return ColorUtility.ToString(m_foreground) + "/" + ColorUtility.ToString(m_background);
		}

		public override bool Equals(object obj)
		{
			ColorScheme other = obj as ColorScheme;
			return other != null && m_foreground.AreEqualARGB(other.m_foreground) && m_background.AreEqualARGB(other.m_background);
		}

		public override int GetHashCode()
		{
			// The background is multiplied by 31 so the XOR doesn't cancel. With plain XOR, two
			// equal colours would hash to 0, and (a,b) would collide with (b,a).
			return m_foreground.ToArgb() ^ (m_background.ToArgb() * 31);
		}
	}
}
