/*
 * Long setting read through GetLong, with DefaultValue passed as the fallback for a missing or
 * unparsable entry.
 */
namespace Nortenia.Commons.Config
{
	public class LongConfigProperty : ConfigProperty<long>
	{
		public LongConfigProperty(string sectionName, string name, ConfigScope scope, long defaultValue)
			: base(sectionName, name, scope, defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			Value = config.GetLong(SectionName, Name, DefaultValue);
		}
	}
}
