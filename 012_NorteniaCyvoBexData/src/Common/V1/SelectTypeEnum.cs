/*
 * Selection scope of all, none or specific items, serialized by member name.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
	using System;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	[Serializable]
	public enum SelectTypeEnum
	{
		[XmlEnum("All")]
		All,

		[XmlEnum("None")]
		None,

		[XmlEnum("Specific")]
		Specific,
	}
}
