using System;
using System.Drawing;
using System.Globalization;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Description of a font and its colours. ToString gives the text that TryParse reads:
	/// "family;size;style;color;outlineColor;outlineThickness".
	/// </summary>
	[Serializable]
	public class FontAttributes
	{
		public FontAttributes(string familyName, int emSize) : this(familyName, emSize, Color.Empty)
		{
		}

		public FontAttributes(string familyName, int emSize, Color color)
		{
			FamilyName = familyName;
			EmSize = emSize;
			Color = color;
			// No outline colour, zero thickness and regular style until set.
			OutlineColor = Color.Empty;
			FontStyle = FontStyle.Regular;
		}

		public string FamilyName { get; set; }
		public int EmSize { get; set; }
		/// <summary>
		/// Color.Empty means no colour given.
		/// </summary>
		public Color Color { get; set; }
		public Color OutlineColor { get; set; }
		public int OutlineThickness { get; set; }
		public FontStyle FontStyle { get; set; }

		public bool IsBold
		{
			get { return (FontStyle & FontStyle.Bold) != 0; }
			set { FontStyle = value ? FontStyle | FontStyle.Bold : FontStyle & ~FontStyle.Bold; }
		}

		public bool IsItalic
		{
			get { return (FontStyle & FontStyle.Italic) != 0; }
			set { FontStyle = value ? FontStyle | FontStyle.Italic : FontStyle & ~FontStyle.Italic; }
		}

		/// <summary>
		/// The caller disposes the font.
		/// </summary>
		public Font CreateFont()
		{
			// Colour and outline aren't part of the Font; EmSize is taken in points.
			return new Font(FamilyName, EmSize, FontStyle);
		}

		public override string ToString()
		{
			// Numbers use the invariant culture so the text reads back the same on any locale.
			// Combined flags print as "Bold, Italic", which TryParse accepts. The family name must
			// not contain ';'.
			return String.Join(";", FamilyName, EmSize.ToString(CultureInfo.InvariantCulture), FontStyle.ToString(),
				ColorUtility.ToString(Color), ColorUtility.ToString(OutlineColor), OutlineThickness.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Reads the ToString form; family and size are required, the rest may be left off.
		/// </summary>
		public static bool TryParse(string s, out FontAttributes value)
		{
			value = null;
			if (String.IsNullOrWhiteSpace(s))
				return false;
			string[] parts = s.Split(';');
			int emSize, thickness = 0;
			FontStyle style = FontStyle.Regular;
			// Family and size are required: "Arial;12" gives regular style, no colours and
			// thickness 0. Parts after the sixth are ignored.
			if (parts.Length < 2 || parts[0].Trim().Length == 0 || !Int32.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out emSize))
				return false;
			if (parts.Length > 2 && !Enum.TryParse(parts[2], true, out style))
				return false;
			if (parts.Length > 5 && !Int32.TryParse(parts[5], NumberStyles.Integer, CultureInfo.InvariantCulture, out thickness))
				return false;
			// Only a FormatException from ParseColor becomes false; any other exception
			// propagates.
			try
			{
				value = new FontAttributes(parts[0].Trim(), emSize)
				{
					FontStyle = style,
					Color = parts.Length > 3 ? ColorUtility.ParseColor(parts[3]) : Color.Empty,
					OutlineColor = parts.Length > 4 ? ColorUtility.ParseColor(parts[4]) : Color.Empty,
					OutlineThickness = thickness
				};
			}
			catch (FormatException)
			{
				return false;
			}
			return true;
		}
	}
}
