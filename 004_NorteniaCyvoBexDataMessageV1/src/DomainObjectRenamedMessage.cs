/*
 * Maps a message that carries an object's Id and its new Name as two string attributes.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="DomainObjectRenamedMessage", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public  class DomainObjectRenamedMessage
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Id", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Id;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string Id	
		{
			get{ return this.__Id;}
			set{ this.__Id = value;}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Name;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string Name	
		{
			get{ return this.__Name;}
			set{ this.__Name = value;}
		}

		/// <summary>
		/// Both attributes default to empty strings, so each appears in the XML even when unset.
		/// Assigning null omits that attribute instead.
		/// </summary>
		public DomainObjectRenamedMessage()
		{
			this.Id = string.Empty;
			this.Name = string.Empty;
		}
	}
}
