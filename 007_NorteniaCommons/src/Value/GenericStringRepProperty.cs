using System.Reflection;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Value
{
	/// <summary>
	/// A <see cref="IStringRepProperty"/> that inspects a member of an object and converts it to and
	/// from a string given an appropriate <see cref="IStringRepConverter"/>.
	/// </summary>
	internal class GenericStringRepProperty : IStringRepProperty
	{
		#region Member Variables

		private readonly PropertyInfo m_propertyInfo;
		private readonly IStringRepConverter m_converter;

		#endregion // Member Variables

		#region Constructor

		public GenericStringRepProperty( PropertyInfo propertyInfo, IStringRepConverter converter)
		{
			m_propertyInfo = propertyInfo;
			m_converter = converter;
		}

		#endregion // Constructor

		#region Implementation of IStringRepProperty

		public string GetAsString( object obj )
		{
			// Reads the property through its getter with no index arguments, so the property must
			// not be an indexer. A null value is passed to the converter unchanged.
			object val = m_propertyInfo.GetValue( obj, null );
			return m_converter.ObjectToString( val );
		}

		public void SetAsString( object obj, string strValue )
		{
			// This check runs before conversion, so a read-only property fails without the string
			// being parsed.
			if( !m_propertyInfo.CanWrite )
			{
				throw new InvalidStateException( "Cannot set property, " + m_propertyInfo.Name );
			}

			object val = m_converter.ObjectFromString( strValue );
			m_propertyInfo.SetValue( obj, val, null );
		}

		public string PropertyName
		{
			get { return m_propertyInfo.Name; }
		}

		#endregion // Implementation of IStringRepProperty
	}
}
