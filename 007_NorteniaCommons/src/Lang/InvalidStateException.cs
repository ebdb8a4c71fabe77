/*
 * Exception for an invalid object state that forwards all four constructor shapes to RFException.
 */
using System;

namespace Nortenia.Commons.Lang
{
	public class InvalidStateException : RFException
	{
		public InvalidStateException(string msg)
			: base(msg)
		{
		}

		/// <summary>
		/// Overloads without hasBeenLogged leave the flag false, as RFException does.
		/// </summary>
		public InvalidStateException(string msg, bool hasBeenLogged)
			: base(msg, hasBeenLogged)
		{
		}

		public InvalidStateException(string msg, Exception cause)
			: base(msg, cause)
		{
		}

		public InvalidStateException(string msg, Exception cause, bool hasBeenLogged)
			: base(msg, cause, hasBeenLogged)
		{
		}
	}
}
