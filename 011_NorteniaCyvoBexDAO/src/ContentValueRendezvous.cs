/*
 * Hands a value from a producer to a consumer, whichever arrives first: PushValue stores the
 * value, AcceptValue registers a Content acceptor, and whichever call comes second delivers the
 * stored value, both under one lock. Later pushes also reach the current acceptor, and a new
 * acceptor replaces the old one.
 */
using System;
using Nortenia.CommonInterfaces;
using Console = System.Console;

namespace Nortenia.CyvoBex.DAO
{
	internal class ContentValueRendezvous<T> where T: class
	{
		private T m_value = null;
		public void PushValue( T value )
		{
			lock (m_lock)
			{
				Console.WriteLine( "ContentValueRendezvous.PushValue" );
				m_value = value;
				if( m_acceptor != null )
				{
					m_acceptor.Value = value;
				}
			}
		}

		private Content<T> m_acceptor = null;
		private readonly object m_lock = new object();
		public void AcceptValue( Content<T> acceptor )
		{
			lock ( m_lock )
			{
				Console.WriteLine( "ContentValueRendezvous.AcceptValue" );
				m_acceptor = acceptor;
				if( m_value != null )
				{
					m_acceptor.Value = m_value;
				}
			}
		}
	}
}
