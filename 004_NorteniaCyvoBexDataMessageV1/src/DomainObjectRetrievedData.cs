/*
 * Maps a reply that returns a domain object. It has a RequestId attribute, an ObjectRef element
 * pointing at the object, and the object's data as text in ObjectDataBase64. Like the other
 * message types, properties wrap the serialized fields, and object-valued children are created on
 * first read.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Nortenia.CyvoBex.Data.Common.V1;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="DomainObjectRetrievedData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public  class DomainObjectRetrievedData
	{
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="RequestId", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __RequestId;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string RequestId	
		{
			get{ return this.__RequestId;}
			set{ this.__RequestId = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(DomainObjectRefData),ElementName="ObjectRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DomainObjectRefData __ObjectRef;
		
		[System.Xml.Serialization.XmlIgnore()]
		public DomainObjectRefData ObjectRef	
		{
			// The getter fills a null field with a new DomainObjectRefData, so reading ObjectRef
			// guarantees an ObjectRef element on output. Check __ObjectRef when absence matters.
			get{ if (this.__ObjectRef == null) this.__ObjectRef=new DomainObjectRefData(); return this.__ObjectRef;}
			set{ this.__ObjectRef = value;}
		}

		/// <summary>
		/// The data is held and written as a plain string; nothing in this type encodes or decodes
		/// it.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ObjectDataBase64", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ObjectDataBase64;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string ObjectDataBase64	
		{
			get{ return this.__ObjectDataBase64;}
			set{ this.__ObjectDataBase64 = value;}
		}

		/// <summary>
		/// Both string members start empty, so RequestId and an empty ObjectDataBase64 element are
		/// written even for an unfilled reply.
		/// </summary>
		public DomainObjectRetrievedData()
		{
			this.RequestId = string.Empty;
			this.ObjectDataBase64 = string.Empty;
		}
	}
}
