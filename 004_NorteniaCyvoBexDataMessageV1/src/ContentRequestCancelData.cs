/*
 * Maps a cancel message holding only a RequestId attribute to XML through XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ContentRequestCancelData", Namespace="http://xml.cyvobex.com/Messages/v1",  IsNullable=false) ]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ContentRequestCancelData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	public  class ContentRequestCancelData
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

		/// <summary>
		/// The default is the literal text required, which is written unless a caller assigns
		/// another value.
		/// </summary>
		public ContentRequestCancelData()
		{
			this.RequestId = @"required";
		}
	}
}
