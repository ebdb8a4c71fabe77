/*
 * Base for data-access classes that keep named SQL commands. A subclass registers a key with the
 * command text and parameter names. GetCommand builds the command once per key on first use, adds
 * a string input parameter "@name" for each name, caches it, and rebinds it to the connection
 * passed in. Callers then fill values by column name with SetParameterValue and execute.
 * Connections come from the broker for one fixed data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Nortenia.CyvoBex.DAO
{
	public abstract class SqliteBasedDAO
	{
		private const string ParameterNameFormat = "@{0}";
		/// <summary>
		/// One cached command per key, reused by every later call with that key.
		/// </summary>
		private readonly Dictionary<string, CommandInfo> m_commands = new Dictionary<string, CommandInfo>();
		private readonly string m_dataSource;
		private readonly IDatabaseConnectionBroker m_connectionBroker;

		protected SqliteBasedDAO(IDatabaseConnectionBroker connectionBroker, string datasource)
		{
			m_connectionBroker = connectionBroker;
			m_dataSource = datasource;
		}

		protected IDbConnection OpenConnection()
		{
			return m_connectionBroker.OpenConnection(m_dataSource);
		}

		protected void RegisterCommand(string key, string commandText, string[] parameterNames)
		{
			// Dictionary.Add throws if the same key is registered twice.
			m_commands.Add(key, new CommandInfo(commandText, parameterNames));
		}

		public static void AddInputParameter(IDbCommand cmd, string name)
		{
			IDbDataParameter parameter = cmd.CreateParameter();
			parameter.Direction = ParameterDirection.Input;
			parameter.DbType = DbType.String;
			// A name "id" becomes the parameter "@id", matching the "@{n}" placeholders in the
			// registered SQL.
			parameter.ParameterName = String.Format(ParameterNameFormat, name);
			cmd.Parameters.Add(parameter);
		}

		public static string ToArrayString(IDataParameterCollection parameterCollection)
		{
			StringBuilder builder = new StringBuilder();
			bool first = true;

			builder.Append("{");
			foreach (IDataParameter parameter in parameterCollection)
			{
				if (!first)
				{
					builder.Append(",");
				}
				first = false;
				builder.Append(parameter.ParameterName);
			}
			builder.Append("}");

			return builder.ToString();
		}

		public static void SetParameterValue(IDbCommand cmd, string colName, object value)
		{
			string rawParamName = String.Format(ParameterNameFormat, colName);
			// An unknown column name fails loudly, listing the command's real parameters to help
			// spot typos.
			if (!cmd.Parameters.Contains(rawParamName))
			{
				throw new ArgumentException(
					String.Format("Parameter name, '{0}', does not match any parameters of the command, which are: {1}",
					              colName, ToArrayString(cmd.Parameters)));
			}

			IDataParameter param = cmd.Parameters[rawParamName] as IDbDataParameter;
			if (null == param)
			{
				return;
			}
			param.Value = value;
		}

		private class CommandInfo
		{
			private readonly string m_cmdText;
			private readonly string[] m_parameterNames;

			public CommandInfo(string cmdText, string[] parameterNames)
			{
				m_cmdText = cmdText;
				m_parameterNames = parameterNames;
			}

			public IDbCommand Command { get; set; }

			public string CommandText
			{
				get { return m_cmdText; }
			}

			public IEnumerable<string> ParameterNames
			{
				get { return m_parameterNames; }
			}
		}

		public IDbCommand GetCommand(IDbConnection conn, string cmdKey)
		{
			// An unregistered key makes the dictionary indexer throw KeyNotFoundException.
			CommandInfo commandInfo = m_commands[cmdKey];
			if (null == commandInfo.Command)
			{
				IDbCommand cmd = conn.CreateCommand();
				cmd.CommandText = commandInfo.CommandText;

				foreach (string name in commandInfo.ParameterNames)
				{
					AddInputParameter(cmd, name);
				}

				commandInfo.Command = cmd;
			}
			// The connection is reassigned on every call because the cached command may last have
			// been bound to a different connection.
			commandInfo.Command.Connection = conn;
			return commandInfo.Command;
		}
	}
}
