/*
 * A true/false setting whose read hands the section, key and DefaultValue to the source's boolean
 * getter.
 */
namespace Nortenia.Commons.Config
{
	public class BoolConfigProperty : ConfigProperty<bool>
	{
		public BoolConfigProperty(string sectionName, string name, ConfigScope scope, bool defaultValue) : base(sectionName, name, scope, defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			Value = config.GetBoolean(SectionName, Name, DefaultValue);
		}
	}
}
