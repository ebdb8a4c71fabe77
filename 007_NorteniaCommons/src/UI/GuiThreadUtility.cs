using System.Windows.Forms;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Delegates;

namespace Nortenia.Commons.UI
{
	/// <summary>
	/// Runs delegates on the thread that owns a control.
	/// </summary>
	public class GuiThreadUtility : IThreadDispatcher
	{
		private readonly Control m_control;

		public GuiThreadUtility(Control control)
		{
			m_control = control;
		}

		public void RunOnUIThread(GenericDelegate.NoArgs action)
		{
			RunOnUIThread(m_control, action);
		}

		public static void RunOnUIThread(Control control, GenericDelegate.NoArgs action)
		{
			// Invoke blocks until the action has run on the control's thread. On that thread the
			// action runs directly instead of invoking itself.
			if (control.InvokeRequired)
				control.Invoke(action);
			else
				action();
		}
	}
}
