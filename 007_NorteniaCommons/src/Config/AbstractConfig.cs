/*
 * Ties a subclass-supplied array of properties to one settings source: Load asks each property to
 * read itself, and Save asks each to write and then persists the source once.
 */
namespace Nortenia.Commons.Config
{
	public abstract class AbstractConfig : IConfigSet
	{
		private readonly ISettingsSource m_settingsSource;
		private IConfigProperty[] m_props;

		protected AbstractConfig(ISettingsSource settingsSource)
		{
			m_settingsSource = settingsSource;
		}

		public void Load()
		{
			foreach (IConfigProperty prop in m_props)
			{
				prop.ReadValue(m_settingsSource);
			}
		}

		public void Save()
		{
			foreach (IConfigProperty prop in m_props)
			{
				prop.WriteValue(m_settingsSource);
			}
			m_settingsSource.Save();
		}

		protected IConfigProperty[] Properties
		{
			set { m_props = value; }
		}
	}
}
