/*
 * Include or Exclude choice, serialized under its member name through XmlEnum.
 */
namespace Nortenia.CyvoBex.Data.Common.V1
{
	using System;
	using System.Xml.Schema;
	using System.Xml.Serialization;


	[Serializable]
	public enum SelectActionEnum
	{
		[XmlEnum("Include")]
		Include,

		[XmlEnum("Exclude")]
		Exclude,
	}
}
