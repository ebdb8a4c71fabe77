/*
 * Keeps objects of T as XML text, one entry per id, through an IPersistenceMechanism. Save
 * serializes and writes, Lookup reads and deserializes, and the listing methods walk the ids the
 * mechanism reports. Each operation builds a fresh XmlSerializationUtility with the store's
 * default namespace and the human-readable style.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.XML;
using Nortenia.Commons.Value;

namespace Nortenia.Commons.Persist
{	
	public class PersistentObjectStoreImpl<T> : IPersistentObjectStore<T> where T : class, new()
	{
	    private readonly IPersistenceMechanism m_persist;
		private readonly ValueUtility m_valueUtility;
		private readonly string m_defaultNamespace;
        private readonly LogHelper m_logger = new LogHelper( typeof( PersistentObjectStoreImpl<T> ) );

	    public PersistentObjectStoreImpl( IPersistenceMechanism persist ) : this( "http://xml.objectstore.example", persist ) 
				{ }
			
		public PersistentObjectStoreImpl(string defaultNamespace, IPersistenceMechanism persist)
		{
			m_persist = persist;
			m_valueUtility = new ValueUtility(GetType());
			m_defaultNamespace = defaultNamespace;
		}

		public IPersistenceMechanism PersistenceMechanism
		{
			get { return m_persist; }
		}
		      
	    private XmlSerializationUtility getXmlSerializer() 
		{
			return new XmlSerializationUtility( m_defaultNamespace, XmlStyle.HumanReadableDocument );
		}

		/// <summary>
		/// Returns null when no text exists for id. Any read or parse error is rethrown when
		/// onError is null; otherwise the handler gets the id and the exception, and the lookup
		/// returns null.
		/// </summary>
		public T Lookup( string id, GenericDelegate.TwoArgs<string, Exception> onError )
		{
		    try
		    {
		        string xmlString = m_persist.ReadAllText( id );
		        if( null == xmlString )
		        {
                    return null;
                }				
                return FromXml( xmlString );
            }
            catch( Exception e )
            {
                if( null == onError )
                {
                    throw;
                }
                else
                {
                    onError( id, e );
                    return null;
                }
            }
        }
        
        public T Lookup(string id)
        {
            return Lookup(id, null);
        }

	    private T FromXml(string xmlString)
		{
	    	XmlSerializationUtility serializer = getXmlSerializer();			
			using( TextReader reader = new StringReader(xmlString) )
			{
		    	return serializer.DeserializeFromReader<T>(reader);
		    }
		}
			
		
		public IEnumerable<string> ListIds()
		{
			foreach( string id in m_persist.GetObjectIds() )
			{
				yield return id;
			}
		}
		
		
		/// <summary>
		/// Runs lazily, so ids are read only when enumeration starts. Items that are missing or
		/// fail to load are passed to MarkInvalidAndLogError and skipped, so the yielded count can
		/// be below CountItems.
		/// </summary>
		public IEnumerable<T> List()
		{
			foreach( string id in m_persist.GetObjectIds() )
			{
				T obj = Lookup( id, MarkInvalidAndLogError );
				if( null != obj )
				{
					yield return obj;
				}
			}
		}

		/// <summary>
		/// Counts every id the mechanism reports, whether or not its content can be read.
		/// </summary>
		public int CountItems()
		{
			return m_persist.GetObjectIds().Length;
		}

		/// <summary>
		/// Unlike List, passes no error handler, so one unreadable item throws out of the whole
		/// call, and a missing item adds a null entry.
		/// </summary>
		public List<T> GetAll()
		{
			string[] ids = m_persist.GetObjectIds();
			List<T> list = new List<T>( ids.Length );
			foreach( string id in ids )
			{
				list.Add( Lookup( id ) );
			}
			return list;
		}
		
		/// <summary>
		/// Null or empty ids are ignored without error.
		/// </summary>
		public void Delete(string id)
		{
			if( false == string.IsNullOrEmpty( id ) )
			{
				m_persist.Delete( id );
			}
		}
		
		public void MarkInvalid(string id)
		{
			m_valueUtility.InvalidIfNullOrEmpty(id, "objectId");
			if( false == string.IsNullOrEmpty( id ) )
			{
				m_persist.MarkInvalid(id);
			}
		}
		
		/// <summary>
		/// Writes the id and exception to the error log; List uses it as its error callback.
		/// </summary>
		public void MarkInvalidAndLogError(string id, Exception ex)
		{
			m_logger.LogErrorFormat( ex, "Marking item '{0}' invalid.", id );
		}
		        
		public void Save(string id, T obj)
		{
		    m_valueUtility.InvalidIfNull(id, "objectId");
		    m_valueUtility.InvalidIfNull(obj, "object to-be-saved");
		    XmlSerializationUtility serializer = getXmlSerializer();
		    string serializedText = serializer.SerializeToString(obj);
	        m_persist.WriteAllText(id, serializedText);
		}	
	}
}
