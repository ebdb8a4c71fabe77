/*
 * Event data that carries the catalog nodes changed in a single event and exposes them as a
 * read-only sequence.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.CyvoBex.Domain
{
	public class MultiNodeEventArgs : EventArgs
	{
		private readonly ICatalogDataNode[] m_changedNodes;

		public MultiNodeEventArgs( params ICatalogDataNode[] changedNodes )
		{
			m_changedNodes = changedNodes;
		}

		public IEnumerable<ICatalogDataNode> ChangedNodes
		{
			get
			{
				return m_changedNodes;
			}
		}
	}
}
