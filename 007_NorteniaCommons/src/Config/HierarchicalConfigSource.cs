/*
 * Stacks Nini config sources into ordered layers. Reads search from the first source to the last
 * and return the first value found. Set, Remove and Save act only on the first source, while
 * Reload refreshes every source. Lower layers therefore act as defaults beneath the first one.
 */
using System;
using System.Collections.Generic;
using Nini.Config;

namespace Nortenia.Commons.Config
{
	public class HierarchicalConfigSource
		: BaseConfigSource
	{
		private readonly List<IConfigSource> m_configSources = new List<IConfigSource>();

		/// <summary>
		/// Rejects a null source, giving its 1-based position in the message. An empty list is
		/// accepted, but Set, Remove and Save then index m_configSources[0] and throw.
		/// </summary>
		public HierarchicalConfigSource(params IConfigSource[] configSources)
		{
			int i = 1;
			foreach (IConfigSource configSource in configSources)
			{
				if (configSource == null)
				{
					throw new ArgumentNullException("configSources", String.Format("The {0}th config source provided to " + "HierarchicalConfigSource is null.", i));
				}
				i++;
			}
			m_configSources.AddRange(configSources);
		}

		public int ConfigCount
		{
			get { return m_configSources.Count; }
		}

		public void AppendConfigSource(IConfigSource configSource)
		{
			if (configSource == null)
			{
				throw new ArgumentNullException("configSource", String.Format("The config source at index {0} provided to " + "HierarchicalConfigSource is null.", m_configSources.Count));
			}
			m_configSources.Add(configSource);
		}

		/// <summary>
		/// Skips any source that lacks the section or the key. For example, with [user, defaults]
		/// where only defaults has "5", the result is "5".
		/// </summary>
		private string Get(String sectionName, int startingIndex, string key)
		{
			for (int i = startingIndex; i < m_configSources.Count; i++)
			{
				IConfigSource source = m_configSources[i];
				if (source == null)
				{
					continue;
				}

				IConfig section = source.Configs[sectionName];
				if (section == null)
				{
					continue;
				}

				string value = section.Get(key);
				if (value == null)
				{
					continue;
				}

				return value;
			}
			return null;
		}

		public override String Get(String sectionName, String key)
		{
			return Get(sectionName, 0, key);
		}

		/// <summary>
		/// Writes nothing when the effective value already matches. Setting "5" over a lower-layer
		/// "5" leaves the first source untouched, while setting "6" writes to the first source.
		/// </summary>
		public override void Set(string sectionName, string key, string value)
		{
			string orig = Get(sectionName, 0, key);
			if (Equals(orig, value))
				return;

			Set(sectionName, m_configSources[0], key, value);
		}

		/// <summary>
		/// Creates the section in the given source on first write.
		/// </summary>
		private void Set(String sectionName, IConfigSource configSource, String key, String value)
		{
			IConfig config = configSource.Configs[sectionName];
			if (config == null)
			{
				config = configSource.AddConfig(sectionName);
			}
			config.Set(key, value);
		}

		public override bool Contains(string sectionName, string key)
		{
			return (Get(sectionName, key) != null);
		}

		/// <summary>
		/// Removes the key only from the first source, so any lower-layer value shows through Get
		/// afterwards.
		/// </summary>
		public override void Remove(string sectionName, string key)
		{
			IConfig section = m_configSources[0].Configs[sectionName];
			if (section == null)
			{
				return;
			}
			section.Remove(key);
		}

		public override void Save()
		{
			m_configSources[0].Save();
		}

		public override void Reload()
		{
			foreach (IConfigSource source in m_configSources)
			{
				source.Reload();
			}
		}
	}
}
