/*
 * Adapts section-and-key calls onto a Nini config source, where each section is one IConfig found
 * by name. Only Set creates a missing section; Get, Contains and Remove treat a missing section as
 * an absent key and return null, false or nothing. Save and Reload pass straight through to the
 * wrapped source.
 */
using System;
using Nini.Config;

namespace Nortenia.Commons.Config
{
	public class FlatConfigSource : BaseConfigSource
	{
		private readonly IConfigSource m_configSource;

		public FlatConfigSource(IConfigSource configSource)
		{
			m_configSource = configSource;
		}

		public override string Get(string sectionName, string key)
		{
			IConfig config = GetSection(sectionName, false);
			if (config == null)
				return null;
			return config.Get(key);
		}

		public override void Set(string sectionName, string key, string value)
		{
			IConfig config = GetSection(sectionName, true);
			config.Set(key, value);
		}

		public override bool Contains(string sectionName, string key)
		{
			IConfig config = GetSection(sectionName, false);
			if (config == null)
				return false;
			return config.Contains(key);
		}

		public override void Remove(string sectionName, string key)
		{
			IConfig config = GetSection(sectionName, false);
			if (config == null)
				return;
			config.Remove(key);
		}

		public override void Save()
		{
			m_configSource.Save();
		}

		public override void Reload()
		{
			m_configSource.Reload();
		}

		private IConfig GetSection(string sectionName, bool createIfNecessary)
		{
			IConfig config = m_configSource.Configs[sectionName];
			// Read paths pass false, so lookups leave the source's list of sections unchanged.
			if (config == null && createIfNecessary)
			{
				config = m_configSource.AddConfig(sectionName);
			}
			return config;
		}
	}
}
