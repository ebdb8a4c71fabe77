/*
 * Sets up the local SQLite user-data database in the /etdata data directory at startup. It creates
 * the schema or updates an existing one, then installs the dice DAO and the drawing tools DAO. If
 * any step fails, it falls back to a dummy dice DAO and reports the error.
 */
using System;
using System.IO;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.IO;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Interfaces;

namespace Nortenia.CyvoBex.DAO
{
	public class LocalDatabase
	{
		private static readonly ILogHelper Logger = new LogHelper( "Nortenia.CyvoBex.DAO.LocalDatabase" );

		public static void InitializeDatabase()
		{
			string databaseFile = null;
			try
			{
				var dataDirectory = VirtualFileSystem.Default.GetDirectory( "/etdata" );
				// A mapped directory exposes its own physical path; otherwise the physical path is
				// taken from the file entry.
				MappedDirectoryInfo mappedDirectoryInfo = dataDirectory as MappedDirectoryInfo;
				if( null != mappedDirectoryInfo )
				{
					var dataDir = mappedDirectoryInfo.PhysicalName;
					databaseFile = Path.Combine( dataDir, "CyvoBexUserData.db" );
				}
				else
				{
					databaseFile = dataDirectory.GetFile( "CyvoBexUserData.db" ).PhysicalName;
				}

				Logger.LogInfoFormat( "Using database file '{0}'.", databaseFile );

				IDatabaseConnectionBroker connectionBroker = new SQLiteConnectionBroker();
				var created = CyvoBexUserDataDB.CreateIfNecessary( connectionBroker, databaseFile );
				// Only an existing database is updated; a database that was just created is left
				// as is.
				if( !created )
				{
					CyvoBexUserDataDB.UpdateIfNecessary( connectionBroker, databaseFile );
				}
				DiceDAO.Instance = new DiceDAO( connectionBroker, databaseFile );
				SingletonBroker.SetInstance<DrawingToolsDAO>( typeof(IDrawingToolsDAO), new DrawingToolsDAO() );
			}
			catch ( Exception exception )
			{
				Logger.LogErrorFormat( exception , "Error initializing database, '{0}'.", databaseFile );
				DiceDAO.Instance = new DummyDiceDAO();
				CommonServicesObjectBroker.ErrorReporter.ReportError( exception );
			}
		}
	}
}
