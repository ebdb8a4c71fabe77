using System;

namespace Nortenia.Commons.Value
{
	/// <summary>
	/// A StringRepConverter provides an <see cref="IStringRepConverter"/> that will be 
	/// derived from supplied function/delegate that will take a string to a given object 
	/// and back again.
	/// </summary>
	public class StringRepConverter<T> : IStringRepConverter
	{
		#region Member Variables

		/// <summary>
		/// Function/Delegate for converting a string to provided type.
		/// </summary>
		private Func<string, T> m_fromString;

		/// <summary>
		/// Function/Delegate for converting instance of type to string.
		/// </summary>
		private Func<T, string> m_toString;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Either delegate may be null. A null toString falls back to the value's own ToString, but
		/// a null fromString makes FromString fail when it is called.
		/// </summary>
		public StringRepConverter( Func<string, T> fromString, Func<T, string> toString )
		{
			m_fromString = fromString;
			m_toString = toString;
		}

		/// <summary>
		/// This constructor is to be used by subclasses that need to perform
		/// more intensive initialization to generate the operations.
		/// </summary>
		// ReSharper disable UnusedMemberInSuper.Global
		protected StringRepConverter()
		{
			
		}

        /// <summary>
        /// Method to initialize the from string delegate.
        /// </summary>
        protected Func<string, T> FromStringConversion
        {
            // Lets a subclass built with the protected constructor supply the parse delegate
            // later. It must be set before FromString is called.
            set { m_fromString = value; }
        }
        
        /// <summary>
        /// Method to initialize the to string delegate.
        /// </summary>
        protected Func<T, string> ToStringConversion
        {
            set { m_toString = value; }
        }
		// ReSharper restore UnusedMemberInSuper.Global
		
		#endregion // Constructors

		#region Implementation of IStringRepConverter

		public string ObjectToString( object obj )
		{
			// Null maps to null without reaching either delegate. A non-null value of any other
			// type throws ArgumentException.
			if( obj == null )
			{
				return null;
			}
			else if( obj is T )
			{
				T val = (T) obj;
				return ToString( val );
			}
			else
			{
				throw new ArgumentException( "Expected argument of type " + typeof( T ) );
			}
		}

		#endregion // Implementation of IStringRepConverter

		/// <summary>
		/// Convert typed instance to string.
		/// </summary>
		/// <param name="obj">Instance to convert to string.</param>
		/// <returns>string representation of instance</returns>
		public String ToString( T obj )
		{
			if( m_toString == null )
			{
				return obj.ToString();
			}

			return m_toString( obj );
		}

		/// <summary>
		/// Convert string representation of instance into typed instance.
		/// </summary>
		/// <param name="s">String representation of instance.</param>
		/// <returns>Converted instance</returns>
		public T FromString( String s )
		{
			return m_fromString( s );
		}

		#region Implementation of IStringRepConverter

		/// <summary>
		/// The result is boxed for value types. This path does no null or type check of its own.
		/// </summary>
		public object ObjectFromString( string s )
		{
			return FromString( s );
		}

		#endregion // Implementation of IStringRepConverter
	}
}
