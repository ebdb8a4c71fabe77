// Stand-in for the Nini.Config library (INI file configuration): only the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Nini.Config
{
	public interface IConfig
	{
		string Name { get; }
		/// <summary>Returns null for a missing key.</summary>
		string Get(string key);
		void Set(string key, object value);
		bool Contains(string key);
		void Remove(string key);
	}

	public interface IConfigSource
	{
		ConfigCollection Configs { get; }
		IConfig AddConfig(string name);
		void Save();
		void Reload();
	}

	public class ConfigCollection
	{
		private readonly List<IConfig> m_configs = new List<IConfig>();

		/// <summary>Returns null for an unknown section.</summary>
		public IConfig this[string name]
		{
			get { return m_configs.Find(c => c.Name == name); }
		}

		internal List<IConfig> List
		{
			get { return m_configs; }
		}
	}

	internal class IniConfig : IConfig
	{
		// Keys in the order they were first set, so Save keeps the file's order.
		internal readonly List<KeyValuePair<string, string>> Entries = new List<KeyValuePair<string, string>>();

		public IniConfig(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public string Get(string key)
		{
			int i = IndexOf(key);
			return i < 0 ? null : Entries[i].Value;
		}

		public void Set(string key, object value)
		{
			var entry = new KeyValuePair<string, string>(key, value == null ? null : value.ToString());
			int i = IndexOf(key);
			if (i < 0)
				Entries.Add(entry);
			else
				Entries[i] = entry;
		}

		public bool Contains(string key)
		{
			return IndexOf(key) >= 0;
		}

		public void Remove(string key)
		{
			int i = IndexOf(key);
			if (i >= 0)
				Entries.RemoveAt(i);
		}

		private int IndexOf(string key)
		{
			return Entries.FindIndex(e => e.Key == key);
		}
	}

	public class IniConfigSource : IConfigSource
	{
		private readonly string m_filePath;
		private readonly ConfigCollection m_configs = new ConfigCollection();

		public IniConfigSource(string filePath)
		{
			m_filePath = filePath;
			Reload();
		}

		public ConfigCollection Configs
		{
			get { return m_configs; }
		}

		public IConfig AddConfig(string name)
		{
			var config = new IniConfig(name);
			m_configs.List.Add(config);
			return config;
		}

		/// <summary>Replaces the in-memory sections with the file's.</summary>
		public void Reload()
		{
			m_configs.List.Clear();
			IConfig section = null;
			foreach (string raw in File.ReadAllLines(m_filePath))
			{
				string line = raw.Trim();
				// Comment lines are dropped on load, so Save writes the file back without them,
				// whereas Nini keeps an INI file's comments when it saves.
				if (line.Length == 0 || line[0] == ';' || line[0] == '#')
					continue;
				if (line[0] == '[' && line.EndsWith("]"))
				{
					string name = line.Substring(1, line.Length - 2).Trim();
					section = m_configs[name] ?? AddConfig(name);
					continue;
				}
				int eq = line.IndexOf('=');
				if (section == null || eq < 0)
					throw new IOException(String.Format("Malformed INI line in {0}: {1}", m_filePath, raw));
				section.Set(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
			}
		}

		public void Save()
		{
			var text = new StringBuilder();
			foreach (IniConfig config in m_configs.List)
			{
				text.AppendLine("[" + config.Name + "]");
				foreach (KeyValuePair<string, string> entry in config.Entries)
					text.AppendLine(entry.Key + " = " + entry.Value);
				text.AppendLine();
			}
			File.WriteAllText(m_filePath, text.ToString());
		}
	}
}
