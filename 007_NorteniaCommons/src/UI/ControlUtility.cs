using System.Windows.Forms;
using Nortenia.Commons.Delegates;

namespace Nortenia.Commons.UI
{
	public static class ControlUtility
	{
		/// <summary>
		/// Shows the wait cursor on the control while the action runs.
		/// </summary>
		public static void RunWithWaitCursor(Control control, GenericDelegate.NoArgs action)
		{
			Cursor previous = control.Cursor;
			Cursor previousCurrent = Cursor.Current;
			control.Cursor = Cursors.WaitCursor;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				action();
			}
			finally
			{
				control.Cursor = previous;
				Cursor.Current = previousCurrent;
			}
		}
	}
}
