/*
 * Maps a text chat entry. It has SpeechMode and Mood attributes and Persona, Text and
 * RecipientList child elements. Properties wrap the serialized fields, with a Specified flag for
 * the enum and creation on first read for Persona.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="TextChatData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public  class TextChatData
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SpeechMode")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SpeechModeEnum __SpeechMode;

		/// <summary>
		/// The constructor raises this flag, so SpeechMode is written even when unset, as the
		/// enum's zero value.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __SpeechModeSpecified;

		[System.Xml.Serialization.XmlIgnore()]
		public SpeechModeEnum SpeechMode	
		{
			get{ return this.__SpeechMode;}
			set
			{
				this.__SpeechMode = value;
				this.__SpeechModeSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Mood", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Mood;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string Mood	
		{
			get{ return this.__Mood;}
			set{ this.__Mood = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(PersonaData),ElementName="Persona", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PersonaData __Persona;
		
		[System.Xml.Serialization.XmlIgnore()]
		public PersonaData Persona	
		{
			// Reading Persona creates an empty PersonaData. That object raises its own PersonaType
			// flag, so the written Persona element carries a PersonaType attribute.
			get{ if (this.__Persona == null) this.__Persona=new PersonaData(); return this.__Persona;}
			set{ this.__Persona = value;}
		}

		/// <summary>
		/// Text is written as element content. Its empty default still produces an empty Text
		/// element; null omits it.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="Text", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Text;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string Text	
		{
			get{ return this.__Text;}
			set{ this.__Text = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(ElementName="RecipientList", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __RecipientList;

		[System.Xml.Serialization.XmlIgnore()]
		public string RecipientList	
		{
			get{ return this.__RecipientList;}
			set{ this.__RecipientList = value;}
		}

		/// <summary>
		/// Mood and RecipientList are left null here, so they stay out of the XML until assigned.
		/// </summary>
		public TextChatData()
		{
			this.__SpeechModeSpecified = true;
			this.Text = string.Empty;
		}
	}
}
