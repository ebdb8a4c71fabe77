/*
 * Maps a chat entry that reports a dice roll. It holds a Description attribute and Persona, Result
 * and RecipientList child elements. It has no XmlRoot, so it is mapped as a nested type. With no
 * constructor, every field starts null and nothing but the empty element is written until values
 * are assigned.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Nortenia.CyvoBex.Data.Dice.V1;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="DiceRollChatData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public  class DiceRollChatData
	{
		/// <summary>
		/// A null Description is left out of the XML rather than written empty.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Description", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Description;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string Description	
		{
			get{ return this.__Description;}
			set{ this.__Description = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(PersonaData),ElementName="Persona", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PersonaData __Persona;
		
		[System.Xml.Serialization.XmlIgnore()]
		public PersonaData Persona	
		{
			// This getter and the Result getter below create an empty child object on first read,
			// so reading either one causes its element to be serialized.
			get{ if (this.__Persona == null) this.__Persona=new PersonaData(); return this.__Persona;}
			set{ this.__Persona = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(DiceRollResultData),ElementName="Result", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DiceRollResultData __Result;
		
		[System.Xml.Serialization.XmlIgnore()]
		public DiceRollResultData Result	
		{
			get{ if (this.__Result == null) this.__Result=new DiceRollResultData(); return this.__Result;}
			set{ this.__Result = value;}
		}

		/// <summary>
		/// The recipients travel as one string element. No splitting or joining is done here, and a
		/// null value omits the element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="RecipientList", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __RecipientList;

		[System.Xml.Serialization.XmlIgnore()]
		public string RecipientList	
		{
			get{ return this.__RecipientList;}
			set{ this.__RecipientList = value;}
		}
	}
}
