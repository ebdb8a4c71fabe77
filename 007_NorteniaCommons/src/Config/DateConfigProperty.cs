/*
 * A date setting: blank or whitespace text keeps the current value, and other text goes through
 * DateTime.Parse, which uses the current culture and throws on text it cannot read.
 */
using System;

namespace Nortenia.Commons.Config
{
	public class DateConfigProperty : ConfigProperty<DateTime>
	{
		public DateConfigProperty(string sectionName, string name, ConfigScope scope, DateTime defaultValue) : base(sectionName, name, scope, defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			string s = config.Get(SectionName, Name);
			if (String.IsNullOrWhiteSpace(s))
				return;
			Value = DateTime.Parse(s);
		}
	}
}
