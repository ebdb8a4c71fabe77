/*
 * Carries the graphic object involved in a selection event to its handlers; the value is set once
 * in the constructor and is read-only afterwards.
 */
using System;

namespace Nortenia.Commons.UI
{
	[Serializable()]
	public class GraphicObjectSelectionEventArgs : EventArgs
	{
		private IGraphicObject m_selected;

		public GraphicObjectSelectionEventArgs(IGraphicObject selected)
		{
			m_selected = selected;
		}

		public IGraphicObject Selected
		{
			get { return m_selected; }
		}
	}
}
