/*
 * Passes the old and new value of a changed property to event handlers as untyped objects that are
 * fixed at construction.
 */
using System;

namespace Nortenia.Commons.UI
{
	public class ValueChangedEventArgs : EventArgs
	{
		private object m_oldValue;
		private object m_newValue;

		public ValueChangedEventArgs(object oldValue, object newValue)
		{
			m_oldValue = oldValue;
			m_newValue = newValue;
		}

		public object OldValue { get { return m_oldValue; } }
		public object NewValue { get { return m_newValue; } }
	}
}
