/*
 * Lets an object be handed around by a GUID-keyed memento. The object stays in a process-wide
 * static dictionary and the memento keeps only the id, so redeeming works only within the same
 * AppDomain and only once.
 */
using System;
using System.Collections.Generic;

namespace Nortenia.Commons.Value
{
	[Serializable]
	public class ValueMemento
	{
		#region Member Variables

		[NonSerialized]
		private static readonly Dictionary<string, object> s_objectsById = new Dictionary<string, object>( );

		public static readonly string DataObjectName = "ValueMemento";
		private readonly string m_id;

		#endregion // Member Variables

		#region Constructor
	
		private ValueMemento( string id, object obj )
		{
			m_id = id;
			lock( s_objectsById )
			{
				s_objectsById[id] = obj;
			}
		}

		public static ValueMemento For( object obj )
		{
			string guid = Guid.NewGuid().ToString();

			ValueMemento memento = new ValueMemento( guid, obj );
			return memento;
		}

		#endregion // Constructor

		#region Methods

		public object Redeem( )
		{
			lock( s_objectsById )
			{
				// The entry is removed on redeem, so a second Redeem on the same memento throws
				// KeyNotFoundException from the indexer.
				object obj = s_objectsById[m_id];
				s_objectsById.Remove( m_id );
				return obj;
			}
		}

		#endregion // Methods
	}
}
