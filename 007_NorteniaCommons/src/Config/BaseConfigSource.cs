/*
 * Abstract settings source. Subclasses supply the raw string Get, Set, Contains, Remove, Save and
 * Reload. The typed getters here parse what Get returns and fall back to the caller's default
 * value.
 */
using System;

namespace Nortenia.Commons.Config
{
	public abstract class BaseConfigSource
		: ISettingsSource
	{
		public abstract String Get(string sectionName, string key);

		public abstract void Set(string sectionName, string key, string value);

		public abstract bool Contains(string sectionName, string key);

		public abstract void Remove(string sectionName, string key);

		/// <summary>
		/// A null value or text that bool.TryParse rejects gives defaultValue. For example, "True"
		/// parses but "yes" gives the default.
		/// </summary>
		public bool GetBoolean(string sectionName, string key, bool defaultValue)
		{
			String value = Get(sectionName, key);
			if (value != null)
			{
				bool result;
				if (bool.TryParse(value, out result))
				{
					return result;
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// Text outside the int range, such as "3000000000", fails TryParse and gives the default.
		/// </summary>
		public int GetInt(string sectionName, string key, int defaultValue)
		{
			String value = Get(sectionName, key);
			if (value != null)
			{
				int result;
				if (int.TryParse(value, out result))
				{
					return result;
				}
			}
			return defaultValue;
		}

		public long GetLong(string sectionName, string key, long defaultValue)
		{
			String value = Get(sectionName, key);
			if (value != null)
			{
				long result;
				if (long.TryParse(value, out result))
				{
					return result;
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// Only null falls back to the default; an empty string is returned as it is.
		/// </summary>
		public string GetString(string sectionName, string key, string defaultValue = null)
		{
			String value = Get(sectionName, key);
			return value ?? defaultValue;
		}

		public abstract void Save();

		public abstract void Reload();
	}
}
