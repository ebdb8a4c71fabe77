using System.Windows.Forms;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Describes one message-box button.
	/// </summary>
	public class ButtonSpec
	{
		/// <summary>
		/// Leaves Tip null.
		/// </summary>
		public ButtonSpec(string text, bool isDefault, DialogResult dialogResult) : this(text, null, isDefault, dialogResult)
		{
		}

		public ButtonSpec(string text, string tip, bool isDefault, DialogResult dialogResult)
		{
			Text = text;
			Tip = tip;
			IsDefault = isDefault;
			DialogResult = dialogResult;
		}

		public static ButtonSpec DefaultButton(string text, string tip)
		{
			return new ButtonSpec(text, tip, true, DialogResult.OK);
		}

		/// <summary>
		/// Never the default button. Its result is Cancel, so it can't be confused with
		/// DefaultButton's OK.
		/// </summary>
		public static ButtonSpec CancelButton(string text, string tip)
		{
			return new ButtonSpec(text, tip, false, DialogResult.Cancel);
		}

		/// <summary>
		/// Set only by the constructors, so a spec doesn't change after creation.
		/// </summary>
		public string Text { get; private set; }
		public string Tip { get; private set; }
		public bool IsDefault { get; private set; }
		public DialogResult DialogResult { get; private set; }
	}
}
