/*
 * Maps a message that names a removed domain object by its Id attribute.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="DomainObjectRemovedMessage", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public  class DomainObjectRemovedMessage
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

		/// <summary>
		/// Because the constructor starts Id as an empty string, the Id attribute is always
		/// written, empty if never set.
		/// </summary>
		public DomainObjectRemovedMessage()
		{
			this.Id = string.Empty;
		}
	}
}
