/*
 * Serves as the root element Character for a character document; all of its fields and properties
 * come from CharacterData.
 */
using System;
using System.Xml.Serialization;

namespace Nortenia.CyvoBex.Data.Character.V1
{
	[Serializable()]
	[XmlRoot("Character", Namespace = "http://xml.tabletop.example/Character/v1", IsNullable = false)]
	public class Character : CharacterData
	{
		public Character() {}
	}
}
