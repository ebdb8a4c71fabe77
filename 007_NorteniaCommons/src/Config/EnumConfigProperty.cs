/*
 * An enum setting read with Enum.Parse, which is case-sensitive, takes member names or numbers and
 * throws on unknown text; a null string stores DefaultValue as a set value, so a later Save writes
 * it out.
 */
using System;

namespace Nortenia.Commons.Config
{
	public class EnumConfigProperty<EnumT> : ConfigProperty<EnumT>
	{
		public EnumConfigProperty(string sectionName, string name, ConfigScope scope, EnumT defaultValue) : base(sectionName, name, scope,defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			string s = config.GetString(SectionName, Name, null);
			if (s == null)
			{
				Value = DefaultValue;
			}
			else
			{
				Value = (EnumT) Enum.Parse(typeof (EnumT), s);
			}
		}
	}
}
