/*
 * Background layout choice, written by name; Unspecified, as the first member, is the default of
 * an unset field.
 */
namespace Nortenia.CyvoBex.Data.Surface.V1
{
	using System;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	[Serializable]
	public enum BackgroundLayoutEnum
	{
		[XmlEnum("Unspecified")]
		Unspecified,

		[XmlEnum("AutoSize")]
		AutoSize,

		[XmlEnum("Single")]
		Single,

		[XmlEnum("Tile")]
		Tile,
	}
}
