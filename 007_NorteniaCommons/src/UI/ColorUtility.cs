using System;
using System.Drawing;
using System.Globalization;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Colour text form is #AARRGGBB; Color.Empty is the empty string.
	/// </summary>
	public static class ColorUtility
	{
		/// <summary>
		/// Accepts #AARRGGBB, #RRGGBB and known colour names; null or blank gives Color.Empty.
		/// </summary>
		public static Color ParseColor(string s)
		{
			if (String.IsNullOrWhiteSpace(s))
				return Color.Empty;
			s = s.Trim();
			if (s.StartsWith("#"))
			{
				string hex = s.Substring(1);
				int argb = Int32.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				if (hex.Length == 6)
					return Color.FromArgb(255, Color.FromArgb(argb));
				if (hex.Length == 8)
					return Color.FromArgb(argb);
				throw new FormatException("Not a colour: " + s);
			}
			Color named = Color.FromName(s);
			if (!named.IsKnownColor)
				throw new FormatException("Not a colour: " + s);
			return named;
		}

		public static string ToString(Color c)
		{
			return c.IsEmpty ? "" : String.Format("#{0:X8}", c.ToArgb());
		}

		/// <summary>
		/// Compares alpha, red, green and blue only, ignoring colour names.
		/// </summary>
		public static bool AreEqualARGB(this Color a, Color b)
		{
			return a.ToArgb() == b.ToArgb();
		}

		public static System.Windows.Media.Color ToWPF(System.Drawing.Color c)
		{
			return System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);
		}

		public static System.Drawing.Color ToWinForms(System.Windows.Media.Color c)
		{
			return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
		}
	}
}
