/*
 * Invokes an empty delegate synchronously at Render priority on an element's Dispatcher, so
 * Refresh returns only after queued work of that priority or higher has run.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Nortenia.Commons.UI
{
	public static class WpfExtensionMethods
	{
		public static void Refresh(this UIElement uiElement)
		{
			uiElement.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, EmptyDelegate);
		}

		private static Action EmptyDelegate = delegate() { };
	}
}
