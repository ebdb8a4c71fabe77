using System;
using System.Drawing;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Config
{
	public class SizeConfigProperty : ConfigProperty<Size>
	{
		public SizeConfigProperty(string sectionName, string name, ConfigScope scope, Size defaultValue) : base(sectionName, name, scope, defaultValue)
		{
		}

		protected override void ReadTypeSpecificValue(ISettingsSource config)
		{
			var s = config.Get(SectionName, Name);
			// The raw text is handed to ParseUtility.ParseSize together with DefaultValue, even
			// when the key is missing and the text is null.
			Value = ParseUtility.ParseSize(s, DefaultValue);
		}

		public override void WriteValue(ISettingsSource config)
		{
			// The value is written when it differs from the default or the key already exists
			// somewhere in the layers; otherwise the key is removed from the user layer.
			if (Value != DefaultValue || config.Contains(SectionName, Name))
			{
				// The format gives text such as "800,600": width, then height.
				config.Set(SectionName, Name, string.Format("{0:d},{1:d}", Value.Width, Value.Height));
			}
			else
			{
				config.Remove(SectionName, Name);
			}
		}
	}
}
