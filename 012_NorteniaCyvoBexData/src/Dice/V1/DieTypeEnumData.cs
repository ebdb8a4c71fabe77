/*
 * Lists die types by their XML names; each name matches its member except Custom, which is written
 * and read as dCustom.
 */
namespace Nortenia.CyvoBex.Data.Dice.V1
{
	using System;
	using System.Xml.Serialization;

	[Serializable]
	public enum DieTypeEnumData
	{
		[XmlEnum("d2")]
		d2,

		[XmlEnum("d3")]
		d3,

		[XmlEnum("d4")]
		d4,

		[XmlEnum("d6")]
		d6,

		[XmlEnum("d8")]
		d8,

		[XmlEnum("d10")]
		d10,

		[XmlEnum("d12")]
		d12,

		[XmlEnum("d20")]
		d20,

		[XmlEnum("d30")]
		d30,

		[XmlEnum("d100")]
		d100,

		[XmlEnum("d00")]
		d00,

		[XmlEnum("dF")]
		dF,

		[XmlEnum("dN")]
		dN,

		/// <summary>
		/// Deserializing the text "Custom" fails; only "dCustom" maps here.
		/// </summary>
		[XmlEnum("dCustom")]
		Custom,
	}
}
