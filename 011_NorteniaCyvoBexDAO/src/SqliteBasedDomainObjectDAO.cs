/*
 * Generic table-backed store whose rows hold an id, a name, an XML definition, and either a game
 * id or a game system id. The constructor registers every SQL command for the given table by key.
 * Reads run a find command, parse each row's id as a Guid and its definition XML into DataObjT,
 * and let the converter build the domain object. Writes convert the object to data and serialize
 * it to XML, then upsert: a COUNT query decides between insert and update. Most public operations
 * come in a form that opens and disposes its own connection and a form that uses the caller's, so
 * several steps can share one connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.Commons.XML;
using Nortenia.CommonInterfaces;

namespace Nortenia.CyvoBex.DAO
{
	public abstract class SqliteBasedDomainObjectDAO<DomainObjT, DataObjT> : SqliteBasedDAO, IDomainObjectDAO<DomainObjT>
		where DomainObjT : class,INamed, IUniquelyIdentified
		where DataObjT : class
	{
		private readonly LogHelper m_logger = new LogHelper("Nortenia.CyvoBex.DAO.SqliteBasedDomainObjectDAO");
		/// <summary>
		/// Serializer used for the XML stored in the definition column, in both directions.
		/// </summary>
		private readonly XmlSerializationUtility m_xmlSerialization = new
			XmlSerializationUtility("http://xml.cyvobex.com/Common/v1", XmlStyle.HumanReadableDocument);

		private readonly string m_tableName;
		/// <summary>
		/// Converts both ways; FromData receives the id separately because the id lives in its own
		/// column, not in the XML.
		/// </summary>
		private readonly IExternalIdentityDomainObjectConverter<DomainObjT, DataObjT> m_converter;

		protected SqliteBasedDomainObjectDAO(IDatabaseConnectionBroker connectionBroker,
		                                     string datasource, string tableName,
		                                     IExternalIdentityDomainObjectConverter<DomainObjT, DataObjT> converter)
			: base(connectionBroker, datasource)
		{
			m_tableName = tableName;
			m_converter = converter;

			// The three find commands share one shape and differ only in the column used in the
			// WHERE clause.
			RegisterFindByIdCommand(CommandKeys.FindById, CommonColumnNames.Id);
			RegisterFindByIdCommand(CommandKeys.FindByGameId, CommonColumnNames.GameId);
			RegisterFindByIdCommand(CommandKeys.FindByGameSystemId, CommonColumnNames.GameSystemId);

			// This insert fills gameId and leaves gameSystemId unset.
			RegisterCommand(CommandKeys.Insert,
				String.Format("INSERT INTO {0} ({1}, {2}, {3}, {4}) values (@{1}, @{2}, @{3}, @{4})",
					m_tableName, CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.GameId), 
				new[] {CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.GameId});
			RegisterCommand(CommandKeys.Delete,
				String.Format("DELETE FROM {0} WHERE {1}=@{1}", m_tableName, CommonColumnNames.Id),
				new[] {CommonColumnNames.Id});
			// Plain Update changes only name and definition and leaves the game and game system
			// columns as they are.
			RegisterCommand(CommandKeys.Update,
				String.Format("UPDATE {0} SET {1}=@{1}, {2}=@{2} WHERE {3}=@{3}", m_tableName, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.Id), 
				new[] { CommonColumnNames.Name, CommonColumnNames.Definition,CommonColumnNames.Id });
			// Placeholder {1} is the id used in WHERE, while {2} to {4} are the columns being set.
			RegisterCommand(CommandKeys.UpdateWithGameId,
				String.Format("UPDATE {0} SET {2}=@{2}, {3}=@{3}, {4}=@{4} WHERE {1}=@{1}", m_tableName, CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.GameId), 
				new[] { CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition,CommonColumnNames.GameId });
			RegisterCommand(CommandKeys.InsertWithGameSystemId,
				String.Format("INSERT INTO {0} ({1}, {2}, {3}, {4}) values (@{1}, @{2}, @{3}, @{4})",
					m_tableName, CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.GameSystemId),
				new[] {CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.GameSystemId});
			RegisterCommand(CommandKeys.UpdateWithGameSystemId,
				String.Format("UPDATE {0} SET {2}=@{2}, {3}=@{3}, {4}=@{4} WHERE {1}=@{1}", m_tableName, CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.GameSystemId),
				new[] { CommonColumnNames.Id, CommonColumnNames.Name, CommonColumnNames.Definition, CommonColumnNames.GameSystemId });
			// Returns a row count used by Exists to choose between insert and update.
			RegisterCommand(CommandKeys.ExistsById,
				String.Format("SELECT COUNT(*) FROM {0} WHERE {1} = @{1}", m_tableName, CommonColumnNames.Id),
				new[] {CommonColumnNames.Id});
		}

		protected void RegisterFindByIdCommand(string key, string idColumn)
		{
			// E.g. idColumn "gameId" gives "SELECT id, definition FROM <table> WHERE gameId =
			// @gameId".
			RegisterCommand(key,
				String.Format("SELECT {0}, {1} FROM {2} WHERE {3} = @{3}", CommonColumnNames.Id, CommonColumnNames.Definition, m_tableName, idColumn),
				new[] { idColumn });
		}

		protected T FromXml<T>(String xmlString)
		{
			using (TextReader reader = new StringReader(xmlString))
			{
				return m_xmlSerialization.DeserializeFromReader<T>(reader);
			}
		}

		protected string ToXml(DomainObjT obj)
		{
			DataObjT data = m_converter.ToData(obj);
			return m_xmlSerialization.SerializeToString(data);
		}

		protected DomainObjT[] GetObjectsMatchingColumn(string columnName, object value, string commandKey)
		{
			using (IDbConnection conn = OpenConnection())
			{
				return GetObjectsMatchingColumn(conn, columnName, value, commandKey);
			}
		}

		protected DomainObjT[] GetObjectsMatchingColumn(IDbConnection conn, string columnName, object value, string commandKey)
		{
			List<DomainObjT> objects = new List<DomainObjT>();

			IDbCommand cmd = GetCommand(conn, commandKey);

			// The value is bound as text, so Guid ids match rows by their string form; a null
			// value would throw here.
			SetParameterValue(cmd, columnName, value.ToString());

			using (IDataReader reader = cmd.ExecuteReader())
			{
				while (null != reader && reader.Read())
				{
					try
					{
						// A column value that is not a string makes the cast throw; the catch
						// below then logs and skips only that row.
						string id = (String) reader[CommonColumnNames.Id];
						Guid actualId = Guid.Parse(id);

						String definition = (String) reader[CommonColumnNames.Definition];
						DataObjT data = FromXml<DataObjT>(definition);

						// A row whose id or XML fails to parse is left out of the result instead
						// of failing the whole query.
						DomainObjT obj = m_converter.FromData(data, actualId);

						objects.Add(obj);
					}
					catch (Exception e)
					{
						m_logger.LogErrorFormat(e,
						                        "Error reading object of type {0} from table {1}.  Continuing to load other objects.", 
						            typeof (DomainObjT),
						                        m_tableName);
					}
				}
			}

			return objects.ToArray();
		}

		public bool Exists(System.Data.IDbConnection conn, System.Guid id)
		{
			IDbCommand cmd = GetCommand(conn, CommandKeys.ExistsById);

			SetParameterValue(cmd, CommonColumnNames.Id, id.ToString());
			object result = cmd.ExecuteScalar();
			// The unboxing cast requires the provider to return the count as a long.
			long count = (long) result;
			return count > 0;
		}

		public DomainObjT FindById(System.Data.IDbConnection conn, System.Guid id)
		{
			var objs = GetObjectsMatchingColumn(conn, CommonColumnNames.Id, id, CommandKeys.FindById);
			// No match returns null, one match returns the object, and more than one throws
			// InvalidStateException.
			if (1 == objs.Length) return objs[0];
			else if (0 == objs.Length) return default(DomainObjT);
			else
			{
				throw new InvalidStateException(
					String.Format("Duplicate objects of type '{0}' found with the same id: '{1}'.", typeof(DomainObjT),
					              id));
			}
		}

		public DomainObjT FindById(System.Guid id)
		{
			using (IDbConnection conn = OpenConnection())
			{
				return FindById(conn, id);
			}
		}

		public DomainObjT[] FindByGameId(Guid gameId)
		{
			return GetObjectsMatchingColumn(CommonColumnNames.GameId, gameId, CommandKeys.FindByGameId);
		}

		public DomainObjT[] FindByGameSystemId(Guid gameSystemId)
		{
			return GetObjectsMatchingColumn(CommonColumnNames.GameSystemId, gameSystemId, CommandKeys.FindByGameSystemId);
		}

		public void SaveWithGame(Guid gameId, DomainObjT obj)
		{
			using (IDbConnection conn = OpenConnection())
			{
				SaveWithGame(conn, gameId, obj);
			}
		}

		public void SaveWithGame(IDbConnection conn, Guid gameId, DomainObjT obj)
		{
			// Upsert on one connection: an existing id is updated with the new game id, otherwise
			// a new row is inserted.
			if (Exists(conn, obj.Id)) UpdateWithGameId(conn, gameId, obj);
			else
			{
				string xmlString = ToXml(obj);
				IDbCommand cmd = GetCommand(conn, CommandKeys.Insert);
				SetParameterValue(cmd, CommonColumnNames.Id, obj.Id);
				SetParameterValue(cmd, CommonColumnNames.Name, obj.Name);
				SetParameterValue(cmd, CommonColumnNames.Definition, xmlString);
				SetParameterValue(cmd, CommonColumnNames.GameId, gameId.ToString());
				cmd.ExecuteNonQuery();

				// Detaches the cached command from this connection after the insert; GetCommand
				// binds it again on the next use.
				cmd.Connection = null;
			}
		}

		public void Update(DomainObjT obj)
		{
			using (IDbConnection conn = OpenConnection())
			{
				Update(conn, obj);
			}
		}

		public void Update(IDbConnection conn, DomainObjT obj)
		{
			// If no row has this id, nothing changes and no error is raised.
			IDbCommand cmd = GetCommand(conn, CommandKeys.Update);
			SetParameterValue(cmd, CommonColumnNames.Id, obj.Id);
			SetParameterValue(cmd, CommonColumnNames.Name, obj.Name);
			SetParameterValue(cmd, CommonColumnNames.Definition, ToXml(obj));
			cmd.ExecuteNonQuery();
		}

		private void UpdateWithGameId(IDbConnection conn, Guid gameId, DomainObjT obj)
		{
			IDbCommand cmd = GetCommand(conn, CommandKeys.UpdateWithGameId);
			SetParameterValue(cmd, CommonColumnNames.Id, obj.Id);
			SetParameterValue(cmd, CommonColumnNames.Name, obj.Name);
			SetParameterValue(cmd, CommonColumnNames.Definition, ToXml(obj));
			SetParameterValue(cmd, CommonColumnNames.GameId, gameId);
			cmd.ExecuteNonQuery();
		}

		public void SaveWithGameSystem(System.Guid gameSystemId, DomainObjT obj)
		{
			using (IDbConnection conn = OpenConnection())
			{
				SaveWithGameSystem(conn, gameSystemId, obj);
			}
		}

		/// <summary>
		/// The same upsert as SaveWithGame, on the game system id column.
		/// </summary>
		public void SaveWithGameSystem(IDbConnection conn, Guid gameSystemId, DomainObjT obj)
		{
			// Both candidate commands use the same four parameter names, so the same value
			// settings below fit either one.
			IDbCommand cmd = GetCommand(conn, Exists(conn, obj.Id) ? CommandKeys.UpdateWithGameSystemId : CommandKeys.InsertWithGameSystemId);
			SetParameterValue(cmd, CommonColumnNames.Id, obj.Id);
			SetParameterValue(cmd, CommonColumnNames.Name, obj.Name);
			SetParameterValue(cmd, CommonColumnNames.Definition, ToXml(obj));
			SetParameterValue(cmd, CommonColumnNames.GameSystemId, gameSystemId.ToString());
			cmd.ExecuteNonQuery();
		}

		public void Delete(Guid id)
		{
			using (IDbConnection conn = OpenConnection())
			{
				IDbCommand cmd = GetCommand(conn, CommandKeys.Delete);
				// Deleting an id with no row affects nothing and raises no error.
				SetParameterValue(cmd, CommonColumnNames.Id, id);
				cmd.ExecuteNonQuery();	
			}
		}

		/// <summary>
		/// Column names are public so subclasses can build their own commands against the same
		/// table layout.
		/// </summary>
		public static class CommonColumnNames
		{
			public const string Id = "id";
			public const string Name = "name";
			public const string Definition = "definition";
			public const string GameId = "gameId";
			public const string GameSystemId = "gameSystemId";
		}

		private static class CommandKeys
		{
			public const string ExistsById = "ExistsById";
			public const string Insert = "Insert";
			public const string FindById = "FindById";
			public const string FindByGameId = "FindByGameId";
			public const string FindByGameSystemId = "FindByGameSystemId";
			public const string Update = "Update";
			public const string UpdateWithGameId = "UpdateWithGameId";
			public const string InsertWithGameSystemId = "InsertWithGameSystemId";
			public const string UpdateWithGameSystemId = "UpdateWithGameSystemId";
			public const string Delete = "Delete";
		}
	}
}
