/*
 * String setting read through GetString, with DefaultValue passed as the fallback when the key is
 * absent.
 */
namespace Nortenia.Commons.Config
{
	public class StringConfigProperty : ConfigProperty<string>
	{
		public StringConfigProperty(string sectionName, string name, ConfigScope scope, string defaultValue) : base(sectionName, name, scope, defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			Value = config.GetString(SectionName, Name, DefaultValue);
		}
	}
}
