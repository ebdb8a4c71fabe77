/*
 * Holds a settable, process-wide default dice color scheme, initially built from WhiteSmoke and
 * DarkRed.
 */
using System.Drawing;
using Nortenia.Commons.UI;

namespace Nortenia.CyvoBex.Dice
{
	public static class DiceDefaults
	{
		public static ColorScheme DefaultDiceColorScheme
		{
			get { return s_defaultDiceColorScheme; }
			set { s_defaultDiceColorScheme = value; }
		}

		private static ColorScheme s_defaultDiceColorScheme = new ColorScheme( Color.WhiteSmoke, Color.DarkRed );
	}
}
