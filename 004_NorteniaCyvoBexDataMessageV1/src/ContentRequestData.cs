/*
 * Maps a content request message to XML: a RequestId attribute plus a ContentRef child element.
 * Each is exposed through a property over the serialized field.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Nortenia.CyvoBex.Data.Common.V1;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ContentRequestData", Namespace="http://xml.cyvobex.com/Messages/v1",  IsNullable=false) ]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ContentRequestData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	public  class ContentRequestData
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

		[System.Xml.Serialization.XmlElementAttribute(typeof(ContentRefData),ElementName="ContentRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ContentRefData __ContentRef;
		
		[System.Xml.Serialization.XmlIgnore()]
		public ContentRefData ContentRef	
		{
			// Reading this property on a fresh instance creates an empty ContentRefData, so an
			// empty ContentRef element will be serialized. Test __ContentRef for null to tell
			// whether one was supplied or read.
			get{ if (this.__ContentRef == null) this.__ContentRef=new ContentRefData(); return this.__ContentRef;}
			set{ this.__ContentRef = value;}
		}

		/// <summary>
		/// A new request carries the literal text required as its RequestId until it is
		/// overwritten.
		/// </summary>
		public ContentRequestData()
		{
			this.RequestId = @"required";
		}
	}
}
