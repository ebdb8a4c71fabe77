using System;
using System.Collections.Generic;
using System.Linq;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Value;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.Domain
{
	#region Class: DomainObjectSet

	/// <summary>
	/// Keyed set of domain objects indexed by Id. Equality compares only the set of keys, not the
	/// stored objects, so two sets holding different objects under the same ids compare equal.
	/// </summary>
	public class DomainObjectSet : BaseDomainObject, IDomainObjectSet
	{
		#region Variables

		[Equality( EqualityType.Ignore )]
		readonly LogHelper m_logger;
		[Equality( EqualityType.Ignore )]
		private readonly TypeUtility m_typeUtility;

		public event EventHandler<DomainObjectEventArgs> DomainObjectAdded;
		public event EventHandler<DomainObjectEventArgs> DomainObjectRemoved;
		public event EventHandler<DomainObjectEventArgs> DomainObjectRefChanged;

		/// <summary>
		/// One entry per id; adding an object whose id is already present replaces the old entry
		/// rather than storing a duplicate.
		/// </summary>
		[Equality( EqualityType.CompareByEquals )]
		readonly Dictionary<string, IDomainObject> m_domainObjects = new Dictionary<string, IDomainObject>();

		#endregion

		#region Construction
		public DomainObjectSet( string id, string name, CyvoBexObjectTypeEnum logicalType, string logName ) :
			base( id, name, logicalType )
		{
			m_logger = new LogHelper( logName );
			m_typeUtility = new TypeUtility( m_logger );
		}

		protected bool EqualDomainObjects( DomainObjectSet other )
		{
			// Compares key collections only; the values under each key are not compared.
			return new CollectionComparer<string>().Equals( m_domainObjects.Keys, other.m_domainObjects.Keys );
		}

		#endregion

		#region methods
		/// <summary>
		/// This method is called when object should be cleared.
		/// </summary>
		public virtual void Clear()
		{
			// Clears without firing DomainObjectRemoved for each entry, so listeners are not told
			// which objects went away.
			m_domainObjects.Clear();
		}
		/// <summary>
		/// The number of domain objects in collection.
		/// StyleCop complains about this method, but is really the best way to have a read-only count
		/// </summary>
		public int DomainObjectCount
		{
			get
			{
				// Only the count is read under this lock; add, remove and the enumeration
				// properties do not take it.
				lock( m_domainObjects )
				{
					return m_domainObjects.Count;
				}
			}
		}
		/// <summary>
		/// A list of domain objects managed by this encounter
		/// This is ordered by containment level.
		/// </summary>
		public IEnumerable<IDomainObject> DomainObjects
		{

			get
			{
				// Returns a fresh sorted copy, so callers may enumerate it while the set changes,
				// but the sort runs on every access.
				List<IDomainObject> list = new List<IDomainObject>( m_domainObjects.Values );
				// Sorting by ContainmentLevel puts lower levels first, e.g. a container at level 0
				// before its contents at level 1, so consumers can build parents before children.
				list.Sort( delegate( IDomainObject lhs, IDomainObject rhs ) { return Comparer<int>.Default.Compare( lhs.ContainmentLevel, rhs.ContainmentLevel ); } );
				return list;
			}
		}

		/// <summary>
		/// Add a domain object to encounter.
		/// </summary>
		/// <param name="obj">The domain object to add.</param>
		/// <returns>True if successfully added, false otherwise.</returns>
		public bool AddDomainObject( IDomainObject obj )
		{
			if( null == obj )
			{
				m_logger.LogWarning( "Attempt to add a null object to domain object set." );
				return false;
			}

			if( m_domainObjects.ContainsKey( obj.Id ) )
			{
				m_logger.LogDebugFormat( "Replacing an object that already exists: {0}.", obj );
			}
			else
			{
				m_logger.LogDebugFormat( "Adding {0}).", obj );
			}

			// Indexer assignment both inserts and overwrites; DomainObjectAdded fires in either
			// case, so listeners also see replacements as additions.
			m_domainObjects[ obj.Id ] = obj;

			FireObjectEvent( DomainObjectAdded, obj );

			return true;
		}
		/// <summary>
		/// Add a set of domain object to encounter.
		/// </summary>
		/// <param name="objs">The domain object to add.</param>
		public void AddDomainObjects( IEnumerable<IDomainObject> objs)
		{
			// Null entries are skipped with a warning by AddDomainObject; each non-null item fires
			// its own Added event.
			foreach( IDomainObject o in objs)
			{
				AddDomainObject(o);
			}
		}

		protected void FireObjectEvent( EventHandler<DomainObjectEventArgs> handler, IDomainObject obj )
		{
			FireObjectEvent( handler, new DomainObjectEventArgs( obj ) );
		}

		protected void FireObjectEvent( EventHandler<DomainObjectEventArgs> handler, DomainObjectRef obj )
		{
			FireObjectEvent( handler, new DomainObjectEventArgs( obj ) );
		}

		protected virtual void OnCollectionChanged()
		{
		}

		protected void FireObjectEvent( EventHandler<DomainObjectEventArgs> handler, DomainObjectEventArgs args )
		{
			EventUtility.FireEvent( handler, this, args );
			// Runs after every add or remove notification, letting subclasses react to any change
			// in one place.
			OnCollectionChanged();
		}

		/// <summary>
		/// Find a domain object by id. Will return null if no match found.
		/// </summary>
		/// <param name="id">The id.</param>
		public IDomainObject FindDomainObjectById( string id )
		{
			// The id is normalized before lookup; a null result returns null rather than throwing
			// on the dictionary.
			id = NormalizeUriAndId( id );
			if( null == id || !m_domainObjects.ContainsKey( id ) ) return null;
			return m_domainObjects[ id ];
		}

		/// <summary>
		/// Finds a domain object with the specified ID of the specific type.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>null if no object of that type has the id</returns>
		public T FindDomainObjectById<T>( string id ) where T : class, IDomainObject
		{
			return FindDomainObjectById( id ) as T;
		}

		public IEnumerable<T> FindObjects<T>()
		{
			// Deferred query over the live dictionary: enumerating it after the set changes can
			// throw.
			return from obj in m_domainObjects.Values
				   where obj is T
				   select (T)obj;
		}

		public int CountOf<T>()
			where T : class
		{
			return m_domainObjects.Values.Count( obj => obj is T);
		}

		/// <summary>
		/// Finds a domain object reference specified domain object.
		/// </summary>
		public IDomainObject FindDomainObjectByRef( DomainObjectRef objectRef )
		{
			// A null objectRef throws here because Identity is read before any check.
			return FindDomainObjectById<IDomainObject>( objectRef.Identity.Id );
		}

		/// <summary>
		/// Finds a domain object reference with the specified ID of the specified type.
		/// </summary>
		public T FindDomainObjectByRef<T>( DomainObjectRef objectRef ) where T : class, IDomainObject
		{
			return FindDomainObjectByRef( objectRef ) as T;
		}

		/// <summary>
		/// Remove specified domain object from encounter.
		/// </summary>
		/// <param name="objectRef">The reference to the domain object to remove</param>
		public void RemoveDomainObject( DomainObjectRef objectRef )
		{
			if( null == objectRef ) return;

			// Removal is keyed by URI while lookups and adds use Id or a normalized id; a
			// reference only matches if its URI equals the stored key.
			if( m_domainObjects.ContainsKey( objectRef.URI ) )
			{
				m_logger.LogDebugFormat( "Removing {0}.", objectRef );
				m_domainObjects.Remove( objectRef.URI );
				FireObjectEvent( DomainObjectRemoved, objectRef );
			}
		}

		/// <summary>
		/// Synchronize domain objects with another domain objects collection
		/// </summary>
		/// <param name="other"></param>
		public virtual void SyncDomainObjects( IDomainObjectSet other )
		{
			Logger.LogDebug( "Beginning DomainObjectCollection.Sync" );
			// Existing objects are updated in place and new ones added; objects missing from the
			// other set are never removed here.
			foreach( IDomainObject obj in other.DomainObjects )
			{
				string id = obj.Id;
				IDomainObject existingObj = FindDomainObjectById( id );
				if( null != existingObj )
				{
					Logger.LogDebugFormat( "Synching {0} to existing object.", obj );
					existingObj.UpdateFrom( obj );
				}
				else
				{
					Logger.LogDebugFormat( "Adding {0}.", obj );
					AddDomainObject( obj );
				}
			}
			Logger.LogDebug( "Completed DomainObjectCollection.Sync" );
		}

		/// <summary>
		/// Does the collection contain domain object with specified id
		/// </summary>
		/// <param name="id">The id</param>
		public bool Contains( string id )
		{
			// Empty and null ids are rejected before normalization, so they never reach the
			// lookup.
			return !string.IsNullOrEmpty( id ) && null != FindDomainObjectById( id );
		}

		/// <summary>
		/// Does the collection contain domain object with specified ref
		/// </summary>
		/// <param name="objectRef"></param>
		public bool Contains( DomainObjectRef objectRef )
		{
			return null != FindDomainObjectByRef( objectRef );
		}

		/// <summary>
		/// Does the collection contain specified object
		/// </summary>
		/// <param name="obj"></param>
		public bool Contains( IDomainObject obj )
		{
			return null != obj && null != FindDomainObjectByRef( obj.Ref );
		}

		protected override void UpdateTypeSpecificState( IDomainObject source )
		{
			DomainObjectSet sourceSet = m_typeUtility.RequireType<DomainObjectSet>( source );
			// RequireType rejects sources that are not a DomainObjectSet before the update is
			// applied.
			SyncDomainObjects( sourceSet );
		}

		#endregion

	}
	#endregion
}
