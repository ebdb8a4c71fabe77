/*
 * Opens SQLite connections by loading the provider assembly at runtime from an architecture
 * subdirectory under the application directory. It then creates the provider's connection class by
 * name. The assembly is loaded on the first connection and kept in a static field. Each
 * OpenConnection builds a fresh connection, sets a version-3 connection string for the data
 * source, and opens it before returning it.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using Nortenia.Commons.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.DAO
{
	public class SQLiteConnectionBroker : IDatabaseConnectionBroker
	{
		private const string ConnectionStringFormat = "Data Source={0};Version=3;";
		private const string ConnectionClassName = "System.Data.SQLite.SQLiteConnection";
		private const string SQLiteAssemblyName = "System.Data.SQLite.DLL";
		private static readonly string[] AssemblySubdirs;
		private static readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.DAO.SQLiteConnectionBroker");
		private static readonly TypeUtility m_typeUtility = new TypeUtility((m_logger));

		private static Assembly s_providerAssembly = null;
		private static readonly string AppDirName;

		static SQLiteConnectionBroker()
		{
			AppDirName = DirectoryUtility.GetAppDirectory().FullName;
			// A 64-bit process tries x64 before x86, and a 32-bit process tries x86 first, so the
			// matching build is preferred.
			AssemblySubdirs = System.Environment.Is64BitProcess ? new[] {"x64", "x86"} : new[] { "x86", "x64" };
		}

		public DbConnection OpenConnection(string dataSource)
		{
			DbConnection conn = CreateConnection();
			// E.g. data source "game.db" gives "Data Source=game.db;Version=3;".
			conn.ConnectionString = String.Format(ConnectionStringFormat, dataSource);
			conn.Open();
			return conn;
		}

		private static DbConnection CreateConnection()
		{
			// Loaded lazily on first use and reused for every later connection.
			if (s_providerAssembly == null)
			{
				s_providerAssembly = LoadPlatformSpecificAssembly();
			}

			object obj;
			try
			{
				obj = s_providerAssembly.CreateInstance(ConnectionClassName);
			}
			catch (Exception e)
			{
				// A failure to create the connection class is wrapped with the assembly's name and
				// file location for diagnosis.
				throw new CannotInstantiateDbConnectionException(e,
					"Could not instantiate connection class, '{0}' from assembly '{1}' (loaded from {2}).",
					ConnectionClassName, s_providerAssembly.FullName, s_providerAssembly.Location);
			}

			return m_typeUtility.RequireType<DbConnection>(obj);
		}

		private static Assembly LoadPlatformSpecificAssembly()
		{
			foreach (var subdir in AssemblySubdirs)
			{
				string path = Path.Combine(AppDirName, subdir, SQLiteAssemblyName);
				try
				{
					var assembly = Assembly.LoadFile(path);
					m_logger.LogInfoFormat("Loaded {0} from {1}.", SQLiteAssemblyName, path);
					return assembly;
				}
				catch (Exception e)
				{
					m_logger.LogDebugFormat("Could not load {0} from {1}: {2}", SQLiteAssemblyName, path, e);
					// A failed load is logged at debug level and the next subdirectory is tried;
					// only when every one fails is the error below logged and thrown.
					continue;
				}
			}
			m_logger.LogErrorFormat("Could not load {0}.", SQLiteAssemblyName);
			throw new CannotLoadDbProviderException("Could not load assembly, '{0}', from subdirectories, {1} under {2}", SQLiteAssemblyName, AssemblySubdirs.ToStringList(), AppDirName);
		}
	}
}
