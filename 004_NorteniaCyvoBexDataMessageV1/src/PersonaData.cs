/*
 * Maps the speaker of a chat entry. It has a PersonaType enum attribute, a DisplayName attribute,
 * and two IdentityData children written under different element names, Participant and Character.
 * TextChatData and DiceRollChatData both embed it as their Persona element.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Nortenia.CyvoBex.Data.Common.V1;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="PersonaData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public  class PersonaData
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="PersonaType")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PersonaTypeEnum __PersonaType;

		/// <summary>
		/// XmlSerializer writes PersonaType only while this flag is true; the setter raises it.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __PersonaTypeSpecified;

		[System.Xml.Serialization.XmlIgnore()]
		public PersonaTypeEnum PersonaType	
		{
			get{ return this.__PersonaType;}
			set
			{
				this.__PersonaType = value;
				this.__PersonaTypeSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="DisplayName", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __DisplayName;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string DisplayName	
		{
			get{ return this.__DisplayName;}
			set{ this.__DisplayName = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(IdentityData),ElementName="Participant", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IdentityData __Participant;
		
		[System.Xml.Serialization.XmlIgnore()]
		public IdentityData Participant	
		{
			get{ if (this.__Participant == null) this.__Participant=new IdentityData(); return this.__Participant;}
			set{ this.__Participant = value;}
		}

		/// <summary>
		/// This has the same type as Participant but a separate field and element name, so the two
		/// identities never share an instance unless a caller assigns the same one to both.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(typeof(IdentityData),ElementName="Character", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IdentityData __Character;
		
		[System.Xml.Serialization.XmlIgnore()]
		public IdentityData Character	
		{
			get{ if (this.__Character == null) this.__Character=new IdentityData(); return this.__Character;}
			set{ this.__Character = value;}
		}

		/// <summary>
		/// Raising the flag here writes PersonaType even when it was never assigned. In that case
		/// the value is the enum's zero value.
		/// </summary>
		public PersonaData()
		{
			this.__PersonaTypeSpecified = true;
		}
	}
}
