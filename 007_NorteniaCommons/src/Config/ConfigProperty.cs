/*
 * Base for one typed setting addressed by section and key, whose value falls back to DefaultValue
 * until something sets it. ReadValue skips keys absent from the source and hands the rest to a
 * subclass parser; WriteValue is shared by all subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nortenia.Commons.Config
{
	public abstract class ConfigProperty<T> : IConfigProperty
	{
		private readonly string m_sectionName;
		private readonly string m_name;
		private readonly ConfigScope m_scope;
		private readonly T m_defaultValue;
		private T m_value;
		private bool m_hasValueBeenSet = false;

		protected ConfigProperty(string sectionName, string name, ConfigScope scope, T defaultValue)
		{
			m_sectionName = sectionName;
			m_name = name;
			m_scope = scope;
			m_defaultValue = defaultValue;
		}

		public void Clear()
		{
			m_value = default(T);
			m_hasValueBeenSet = false;
		}

		public string SectionName
		{
			get { return m_sectionName; }
		}

		public string Name
		{
			get { return m_name; }
		}

		public ConfigScope Scope
		{
			get { return m_scope; }
		}

		public T DefaultValue
		{
			get { return m_defaultValue; }
		}

		public T Value
		{
			// Unset means DefaultValue is reported, but m_value keeps any earlier value;
			// UnsetValue leaves that value in place, while Clear also wipes it.
			get { return m_hasValueBeenSet ? m_value : m_defaultValue; }
			set
			{
				m_value = value;
				m_hasValueBeenSet = true;
			}
		}

		public void UnsetValue()
		{
			m_hasValueBeenSet = false;
		}

		public void ReadValue(ISettingsSource config)
		{
			// An absent key leaves the current state alone, so a value set in code survives a
			// Load.
			if (!config.Contains(m_sectionName, Name))
				return;
			ReadTypeSpecificValue(config);
		}

		protected abstract void ReadTypeSpecificValue(ISettingsSource config);

		public virtual void WriteValue(ISettingsSource config)
		{
			// A set value is written, even if it equals default(T); an unset or null value is
			// removed, so it reads back as DefaultValue.
			if (m_hasValueBeenSet && Value != null)
			{
				config.Set(m_sectionName, Name, Value.ToString());
			}
			else
			{
				config.Remove(m_sectionName, Name);
			}
		}
	}
}
