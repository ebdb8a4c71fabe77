using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	public static class KeyUtility
	{
		/// <summary>
		/// True for '0'..'9', giving the digit.
		/// </summary>
		public static bool IsNumericKey(char keyChar, out int value)
		{
			value = keyChar - '0';
			return keyChar >= '0' && keyChar <= '9';
		}

		/// <summary>
		/// True when a KeyPress character is the given key (e.g. char 27 and Keys.Escape).
		/// </summary>
		public static bool IsKey(char keyChar, Keys key)
		{
			return keyChar == (char) key;
		}
	}
}
