/*
 * Three visibility levels; XML stores the names, while the values 0 to 2 fix their numeric order.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
	using System;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	[Serializable]
	public enum VisibilityEnum
	{
		[XmlEnum("Visible")]
		Visible = 0,

		[XmlEnum("Obscured")]
		Obscured = 1,

		[XmlEnum("Hidden")]
		Hidden = 2,
	}
}
