/*
 * A font setting: blank or whitespace text keeps the current value, and other text goes to the
 * ParseFontAttributes extension, which receives DefaultValue as its fallback.
 */
using System;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Config
{
	public class FontConfigProperty : ConfigProperty<FontAttributes>
	{
		public FontConfigProperty(string sectionName, string name, ConfigScope scope, FontAttributes defaultValue) : base(sectionName, name, scope, defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			string s = config.Get(SectionName, Name);
			if (String.IsNullOrWhiteSpace(s))
				return;
			Value = s.ParseFontAttributes(DefaultValue);
		}
	}
}
