/*
 * Holds the settings for one drop shadow: whether it is drawn, its pixel offset on each axis, its
 * colour and its blur. Every public constructor sets HasDropShadow to true and takes any value it
 * is not given from the defaults below.
 */
using System.Drawing;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Represents the style of a drop shadow - how large it is, the colours, the offset etc.
	/// </summary>
	public class DropShadowStyle
	{
		public bool HasDropShadow { get; set; }
		public int OffsetHorizontal { get; set; }
		public int OffsetVertical { get; set; }
		public Color Color { get; set; }
		public float Blur { get; set; }

		private static readonly Color DefaultColor = Color.Black;
		private const int DefaultOffsetHorizontal = 10;
		private const int DefaultOffsetVertical = 10;
		private const float DefaultBlur = 5f;

		public DropShadowStyle()
			: this( true, DefaultOffsetHorizontal, DefaultOffsetVertical, DefaultColor, DefaultBlur )
		{
		}

		public DropShadowStyle( Color color )
			: this( true, DefaultOffsetHorizontal, DefaultOffsetVertical, color, DefaultBlur )
		{
		}

		public DropShadowStyle( int offsetHorizontal, int offsetVertical, Color color, float blur = DefaultBlur )
			: this( true, offsetHorizontal, offsetVertical, color, blur )
		{}

		/// <summary>
		/// Every public constructor chains here to assign the properties, so a style with
		/// HasDropShadow false exists only if the property is set to false after construction.
		/// </summary>
		private DropShadowStyle( bool hasDropShadow, int offsetHorizontal, int offsetVertical, Color color, float blur )
		{
			HasDropShadow = hasDropShadow;
			OffsetHorizontal = offsetHorizontal;
			OffsetVertical = offsetVertical;
			Color = color;
			Blur = blur;
		}
	}
}
