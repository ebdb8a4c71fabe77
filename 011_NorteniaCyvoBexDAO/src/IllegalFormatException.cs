/*
 * Exception for a value that does not match its expected format. The message names the field, the
 * value when one is given, and the reason. An inner exception is kept when one is supplied.
 */
using System;

namespace Nortenia.CyvoBex.DAO
{
	public class IllegalFormatException : ApplicationException
	{
		public IllegalFormatException( string reason, string name, string value, Exception e )
			: base( string.Format( "Illegal format encountered for {0} with value {1}.  {2}", name, value, reason ), e )
		{
			m_name = name;
			m_reason = reason;
			m_value = value;
		}

		public IllegalFormatException( string reason, string name )
			: base( string.Format( "Illegal format encountered for {0}. {1}", name, reason ) )
		{
			m_name = name;
			m_reason = reason;
			m_value = null;
		}
		
		#region Variables
		private string m_name;
		private string m_reason;
		private string m_value;
		#endregion
	}
}
