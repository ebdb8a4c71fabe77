/*
 * Event data pairing a dropped ValueMemento with the point where it was dropped; X and Y are
 * shortcuts for the drop point's coordinates, and nothing here redeems the memento.
 */
using System;
using System.Drawing;

namespace Nortenia.Commons.Value
{
	public class ValueMementoDroppedEventArgs : EventArgs
	{
		#region Member Variables

		private readonly ValueMemento m_memento;
		private readonly Point m_dropPoint;

		#endregion // Member Variables

		#region Constructor

		public ValueMementoDroppedEventArgs( ValueMemento memento, Point dropPoint )
		{
			m_memento = memento;
			m_dropPoint = dropPoint;
		}

		#endregion // Constructor

		#region Properties

		public ValueMemento Memento
		{
			get { return m_memento; }
		}

		public int X
		{
			get { return ( m_dropPoint.X ); }
		}

		public int Y
		{
			get { return ( m_dropPoint.Y ); }
		}

		public Point DropPoint
		{
			get { return m_dropPoint; }
		}

		#endregion // Properties
	}
}
