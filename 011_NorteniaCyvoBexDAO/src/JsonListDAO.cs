/*
 * Keeps a list of items as one JSON array in a file, and every change rewrites the whole list.
 * Mutations read the current list, edit it in memory and queue the serialized JSON. A background
 * worker writes the queued content to the file, so callers return before the disk is touched.
 * Reads prefer queued but unwritten content over the file, so a read right after a change already
 * sees it. Items are matched by the id delegate and merged by the update delegate, both passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
	public class JsonListDAO<T> where T: class
	{
		/// <summary>
		/// How long the background writer sleeps between checks when nothing is queued.
		/// </summary>
		private const int AsyncSaveFrequencySeconds = 2;

		public class TestHooks
		{
			private readonly JsonListDAO<T> m_dao;

			public TestHooks( JsonListDAO<T> dao )
			{
				m_dao = dao;
			}
			public void SaveTestData( string json)
			{
				m_dao.SyncWriteDataFile( json );
			}
			public List<T> ReadTestData( )
			{
				return new List<T>( m_dao.ReadDataFile() );
			}
			public void CreateDataDir()
			{
				m_dao.CreateDataDirectoryIfNecessary();
			}
			public IFileInfo GetDataFile()
			{
				var dir = m_dao.CreateDataDirectoryIfNecessary();
				return dir.GetFile( m_dao.m_dataFileName );
			}
			public IDirectoryInfo GetDataDir()
			{
				return VirtualFileSystem.Default.GetDirectory( m_dao.m_dataDirPath );
			}
		}
		public TestHooks GetTestHooks()
		{
			return new TestHooks( this );
		}

		/// <summary>
		/// Serializes list operations. The writer also holds it around the file write, so a read of
		/// the file never overlaps a write.
		/// </summary>
		readonly object m_lockList = new object();
		private readonly object m_contentToSaveLock = new object();
		private readonly BackgroundWorker m_backgroundWriter = new BackgroundWorker();
		/// <summary>
		/// The latest JSON waiting to be written, or null when the file is current. Guarded by
		/// m_contentToSaveLock.
		/// </summary>
		private string m_contentToSave = null;
		private readonly ILogHelper m_logger;

		readonly Func<T, string> m_getId;
		private readonly Action<T, T> m_updateFirstWithSecond;
		private readonly string m_dataFilePath;
		private readonly string m_dataFileName;
		private readonly string m_dataDirPath;

		protected JsonListDAO( string logName, string dataFilePath, Func<T, string> getId, Action<T, T> updateFirstWithSecond )
		{
			m_updateFirstWithSecond = updateFirstWithSecond;
			m_getId = getId;
			m_dataFilePath = dataFilePath;

			var parts = StringUtility.SplitAtLast( m_dataFilePath, '/', '\\' );

			m_dataDirPath = parts[0];
			m_dataFileName = parts[1];
			m_logger = new LogHelper(
				string.Format( "Nortenia.CyvoBex.DAO.JsonListDAO[{0}]", logName ) );
			m_backgroundWriter.DoWork += m_backgroundWriter_DoWork;
		}

		/// <summary>
		/// Loops forever once started, so the worker stays busy and RunWorkerAsync runs at most
		/// once per instance. Each pass takes a snapshot of the pending JSON and writes it. The
		/// pending content is cleared only if nothing newer was queued during the write. When
		/// nothing is pending, the worker sleeps.
		/// </summary>
		private void m_backgroundWriter_DoWork( object sender, DoWorkEventArgs e )
		{
			while ( true )
			{
				string data = null;
				lock ( m_contentToSaveLock )
				{
					if ( null != m_contentToSave )
					{
						data = string.Copy( m_contentToSave );
					}
				}
				try
				{
					if ( null != data )
					{
						SyncWriteDataFile( data );
						lock ( m_contentToSaveLock )
						{
							if ( m_contentToSave == data )
							{
								m_contentToSave = null;
							}
						}
					}
					else
					{
						Thread.Sleep( TimeSpan.FromSeconds( AsyncSaveFrequencySeconds ) );
					}
				} catch ( Exception exception )
				{
					try
					{
						CommonServicesObjectBroker.ErrorReporter.
							ReportErrorSilently( exception, m_logger, "Error writing content to file {0}.",
							                     m_dataFilePath );
						// The failed content is queued only when nothing else is pending. Newer
						// content is therefore never replaced by older content, and the write is
						// tried again on a later pass.
						QueueDataForWrite( data, false );
					} catch ( Exception )
					{
						//If can't report error then don't 
					}
				}
			}
		}

		IDirectoryInfo CreateDataDirectoryIfNecessary()
		{
			return VirtualFileSystem.Default.GetDirectory( m_dataDirPath, true );
		}

		public void AddItem( T item )
		{
			lock (m_lockList)
			{
				// Reads queued content when a write is pending, otherwise the file.
				var items = ReadDataFile();
				items.Add( item );
				WriteDataFile( items );
			}
		}

		/// <summary>
		/// When no stored item has the same id, the list is rewritten unchanged.
		/// </summary>
		public void UpdateItem( T item )
		{
			lock( m_lockList)
			{
				var items = ReadDataFile();
				var id = m_getId( item );
				var foundItem = items.Find( listItem => ( m_getId( listItem ) == id ) );
				if( null != foundItem)
				{
					m_updateFirstWithSecond( foundItem, item );
				}
				WriteDataFile( items );
			}
		}

		public IEnumerable<T> LoadItems()
		{
			lock (m_lockList)
			{
				return ReadDataFile();
			}
		}

		public void DeleteItem( string id )
		{
			lock ( m_lockList )
			{
				var items = ReadDataFile();
				items.RemoveAll( item => ( m_getId( item) == id ) );
				WriteDataFile( items );
			}
		}

		public void DeleteAllItems()
		{
			SaveItems( new T[0] );
		}
		
		public void SaveItems( IEnumerable<T> items )
		{
			lock( m_lockList )
			{
				WriteDataFile( items );
			}
		}

		private void WriteDataFile( IEnumerable<T> items)
		{
			var data = ArrayUtility.FromList( new List<T>( items ) );
			var json = JsonUtility.ToJson( data );
			QueueDataForWrite( json );
		}

		private void QueueDataForWrite( string data, bool overwrite = true )
		{
			lock( m_contentToSaveLock)
			{
				if( overwrite || null == m_contentToSave)
				{
					m_contentToSave = data;
				}
			}
			if( !m_backgroundWriter.IsBusy )
			{
				m_backgroundWriter.RunWorkerAsync();
			}
		}

		private void SyncWriteDataFile( string data )
		{
			var dir = CreateDataDirectoryIfNecessary();
			var file = dir.GetFile( m_dataFileName );
			m_logger.LogDebugFormat( "About to write content to datafile. File={0}, Content={1}", m_dataFilePath, data );
			lock( m_lockList )
			{
				FileUtility.WriteAllText( file, data );
			}
			m_logger.LogDebugFormat( "Wrote content to {0}.", m_dataFilePath );
		}

		/// <summary>
		/// Returning the pending JSON instead of the file lets a second change build on the first
		/// even before the first has been written. A missing file reads as an empty list.
		/// </summary>
		private List<T> ReadDataFile()
		{
			string pending;
			lock ( m_contentToSaveLock )
			{
				pending = m_contentToSave;
			}
			if ( null != pending ) return JsonUtility.DeserializeListFromJson<T>( pending );

			var file = VirtualFileSystem.Default.GetFile( m_dataFilePath );

			if ( !file.Exists ) return new List<T>();

			return JsonUtility.DeserializeListFromJson<T>( file.ReadIntoString() );
		}
	}
}
