/*
 * Integer setting read through GetInt, with DefaultValue passed as the fallback for a missing or
 * unparsable entry.
 */
namespace Nortenia.Commons.Config
{
	public class IntConfigProperty : ConfigProperty<int>
	{
		public IntConfigProperty(string sectionName, string name, ConfigScope scope, int defaultValue) : base(sectionName, name, scope, defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			Value = config.GetInt(SectionName, Name, DefaultValue);
		}
	}
}
