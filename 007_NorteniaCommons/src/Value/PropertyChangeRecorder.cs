using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Nortenia.Commons.EventHandling;

namespace Nortenia.Commons.Value
{
	/// <summary>
	/// Class for keeping track of changes to a particular object.  As changes are made,
	/// this class records the change and fires a RecordedChange event.  The change log
	/// is formatted as a set of String/String key-value pairs representing the
	/// full path to the property and it's new value.
	/// </summary>
	/// <typeparam name="ObjT">The type of the object to record.</typeparam>
	public class PropertyChangeRecorder<ObjT> : IPropertyChangeRecorder<ObjT> where ObjT : class
	{
		#region Member Variables

		/// <summary>
		/// The PropertyAccessor responsible for converting a property and its value
		/// to a key-value pair.
		/// </summary>
		private readonly PropertyAccessor m_propertyAccessor;

		/// <summary>
		/// The object being recorded.
		/// </summary>
		private readonly object m_obj;

		/// <summary>
		/// A Dictionary of key,value pairs which make up the changes to the object.
		/// </summary>
		private readonly IDictionary<String, String> m_changes = new Dictionary<string, string>();

		/// <summary>
		/// Whether the recorder is suspended and should ignore changes.
		/// </summary>
		private bool m_suspended = false;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Both arguments are required. The recorder keeps the object and the accessor for its
		/// whole lifetime and never replaces them.
		/// </summary>
		public PropertyChangeRecorder( object obj, PropertyAccessor propertyAccessor )
		{
			if( obj == null )
			{
				throw new ArgumentNullException( "obj" );
			}
			if( propertyAccessor == null )
			{
				throw new ArgumentNullException( "propertyAccessor" );
			}
			m_obj = obj;
			m_propertyAccessor = propertyAccessor;
		}

		#endregion // Constructor

		#region Methods

		public void Clear()
		{
			//  only one thread can log at a time
			lock( m_changes )
			{
				m_changes.Clear();
			}
		}

		#endregion // Methods

		#region Implementation of IPropertyChangeRecorder

		/// <summary>
		/// Records a change to an objects property.  Ignores calls to record a change
		/// where the new value is the same as the existing value.  Fires a "RecordedChange"
		/// event.
		/// </summary>
		/// <param name="getter">A lambda expression identifying the property of an object to set.</param>
		/// <param name="propValue">The value to set the object's provided property to.</param>
		/// <see cref="Value.PropertyChangeRecorder&lt;ObjT&gt;.RecordedChange" />
		public void RecordChange<PropT>( Expression<System.Func<ObjT, object>> getter, PropT propValue )
		{
		    // Checked first, so a suspended call skips reflection and fires no event.
		    if( m_suspended )
				return;

			// get the current value of the property and only record a change
			// if it is different
			PropertyInfo pi = Reflect<ObjT>.GetProperty( getter );
			// The new value is compared with the property's current value on the object, not with
			// an earlier recorded value. Call this before the property is assigned: once the
			// object already holds the new value, nothing is recorded.
			Object curValue = pi.GetValue( m_obj, null );
			if( Object.Equals( curValue, propValue ) )
				return;

            KeyValuePair<string, string> change = m_propertyAccessor.PropertyToKeyValuePair<ObjT, PropT>(getter, propValue);
            
			lock( m_changes )
			{
				// Entries are keyed by property path, so recording the same property again
				// replaces the earlier value and only the latest one is kept.
				m_changes[change.Key] = change.Value;
			}

		    // Fired after the lock is released, so handlers run without holding it and can read
		    // Changes or call Clear.
		    EventUtility.FireEvent( RecordedChange, this, EventArgs.Empty );
		}

		/// <summary>
		/// Returns an IEnumerable over all the recorded changes to the object.
		/// </summary>
		/// <value>An IEnumerable over all the recorded changes to the object.</value>
		public IEnumerable<KeyValuePair<string, string>> Changes
		{
			get
			{
			    lock( m_changes )
				{
					// in order to return an enumerable over changes we have
					// to create a snapshot of changes in case more are added during
					// enumeration.
					KeyValuePair<string, string>[] nameValuePairArray = new KeyValuePair<string, string>[m_changes.Count];
					int i = 0;
						foreach( KeyValuePair<string, string> change in m_changes )
					{
						nameValuePairArray[i++] = change;
					}
					// The caller gets its own array, so later changes or a Clear do not alter it.
					// An empty log yields an empty array.
					return nameValuePairArray;
				}
			}
		}

		/// <summary>
		/// Suspend change recording (RecordChange calls are ignored until Resume( ) is called.
		/// </summary>
		public void Suspend()
		{
			m_suspended = true;
		}

		/// <summary>
		/// Resume change recording.
		/// </summary>
		public void Resume()
		{
			m_suspended = false;
		}

	    /// <summary>
	    /// Returns whether any changes have been recorded.
	    /// </summary>
	    /// <returns>True if there are any recorded changes.</returns>
	    public bool HasChanges
	    {
	        // Stays true after any recorded change until Clear runs. Suspend does not remove
	        // existing entries.
	        get { return m_changes.Count > 0; }
	    }

		/// <summary>
		/// This event is fired when a change is recorded.
		/// </summary>
		public event EventHandler RecordedChange;

		#endregion // Implementation of IPropertyChangeRecorder
	}
}
