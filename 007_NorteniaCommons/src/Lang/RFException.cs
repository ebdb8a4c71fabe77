/*
 * Base exception that carries a flag telling whether it has already been logged. Constructors
 * without the flag chain to the ones that set it to false.
 */
using System;

namespace Nortenia.Commons.Lang
{
	/// <summary>
	/// Base exception class.
	/// </summary>
	public class RFException : ApplicationException
	{
		private bool m_hasBeenLogged = false;

		public RFException(string msg)
			: this(msg, false)
		{
		}

		public RFException(string msg, bool hasBeenLogged)
			: base(msg)
		{
			m_hasBeenLogged = hasBeenLogged;
		}

		public RFException(string msg, Exception cause)
			: this(msg, cause, false)
		{
		}

		public RFException(string msg, Exception cause, bool hasBeenLogged)
			: base(msg, cause)
		{
			m_hasBeenLogged = hasBeenLogged;
		}

		/// <summary>
		/// Fixed at construction; there is no setter.
		/// </summary>
		public bool HasBeenLogged
		{
			get { return m_hasBeenLogged; }
		}
	}
}
