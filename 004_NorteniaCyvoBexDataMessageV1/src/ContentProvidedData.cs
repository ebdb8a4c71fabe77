/*
 * Maps a content delivery message to and from XML through XmlSerializer. Scalar values become
 * attributes, and the content reference and text payload become child elements in the messages
 * namespace. Each public property wraps a double-underscore field that carries the XML mapping,
 * and the serializer ignores the properties themselves. Each int or bool attribute has a Specified
 * flag that decides whether it is written. The property setters raise that flag, and the
 * constructor chooses which attributes appear by default.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Nortenia.CyvoBex.Data.Common.V1;
using System.ComponentModel;
namespace Nortenia.CyvoBex.Data.Message.V1
{
	[System.Xml.Serialization.XmlRootAttribute(ElementName="ContentProvidedData", Namespace="http://xml.cyvobex.com/Messages/v1",  IsNullable=false) ]
	[System.Xml.Serialization.XmlTypeAttribute(TypeName="ContentProvidedData", Namespace="http://xml.cyvobex.com/Messages/v1")]
	[Serializable()]
	public  class ContentProvidedData
	{
		/// <summary>
		/// A null value leaves the RequestId attribute out, while an empty string writes it with no
		/// text.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="RequestId", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __RequestId;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string RequestId	
		{
			get{ return this.__RequestId;}
			set{ this.__RequestId = value;}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="IsComplete", DataType="boolean")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __IsComplete;

		/// <summary>
		/// XmlSerializer pairs this flag with __IsComplete by name. While it is false the attribute
		/// is not written, and when reading XML the flag becomes true if the attribute is present.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __IsCompleteSpecified;

		[System.Xml.Serialization.XmlIgnore()]
		public bool IsComplete	
		{
			get{ return this.__IsComplete;}
			// Any assignment, including false, raises the flag so the attribute is serialized.
			set
			{
				this.__IsComplete = value;
				this.__IsCompleteSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="SequenceNumber", DataType="int")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __SequenceNumber;

		/// <summary>
		/// The constructor raises this flag through the property, so SequenceNumber is written from
		/// the start. Clearing the flag drops the attribute while the field keeps its value.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __SequenceNumberSpecified;

		[System.Xml.Serialization.XmlIgnore()]
		public int SequenceNumber	
		{
			get{ return this.__SequenceNumber;}
			set
			{
				this.__SequenceNumber = value;
				this.__SequenceNumberSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="PercentComplete", DataType="int")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __PercentComplete;

		/// <summary>
		/// The constructor leaves this flag false, so PercentComplete is omitted until it is
		/// assigned. Assigning 0 still writes PercentComplete="0".
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __PercentCompleteSpecified;

		[System.Xml.Serialization.XmlIgnore()]
		public int PercentComplete	
		{
			get{ return this.__PercentComplete;}
			set
			{
				this.__PercentComplete = value;
				this.__PercentCompleteSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ErrorCode", DataType="int")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int __ErrorCode;

		/// <summary>
		/// ErrorCode follows the same rule: it is absent from the XML until the property is set.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool __ErrorCodeSpecified;

		[System.Xml.Serialization.XmlIgnore()]
		public int ErrorCode	
		{
			get{ return this.__ErrorCode;}
			set
			{
				this.__ErrorCode = value;
				this.__ErrorCodeSpecified = true;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ErrorDescription", DataType="string")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ErrorDescription;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string ErrorDescription	
		{
			get{ return this.__ErrorDescription;}
			set{ this.__ErrorDescription = value;}
		}

		[System.Xml.Serialization.XmlElementAttribute(typeof(ContentRefData),ElementName="ContentRef", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ContentRefData __ContentRef;
		
		[System.Xml.Serialization.XmlIgnore()]
		public ContentRefData ContentRef	
		{
			// When the field is null, this getter creates an empty ContentRefData, so merely
			// reading it makes the serializer write a ContentRef element. Check __ContentRef to
			// test whether one is absent.
			get{ if (this.__ContentRef == null) this.__ContentRef=new ContentRefData(); return this.__ContentRef;}
			set{ this.__ContentRef = value;}
		}

		/// <summary>
		/// The value is written as element text unchanged; nothing here encodes or decodes it.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(ElementName="ContentBase64", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://xml.cyvobex.com/Messages/v1")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __ContentBase64;
		
		[System.Xml.Serialization.XmlIgnore()]
		public string ContentBase64	
		{
			get{ return this.__ContentBase64;}
			set{ this.__ContentBase64 = value;}
		}

		/// <summary>
		/// With these defaults, IsComplete is written as false and SequenceNumber as 1. RequestId
		/// and an empty ContentBase64 element are also written. PercentComplete, ErrorCode,
		/// ErrorDescription and ContentRef are omitted.
		/// </summary>
		public ContentProvidedData()
		{
			this.RequestId = string.Empty;
			this.__IsCompleteSpecified = true;
			this.SequenceNumber = (int)1;
			this.ContentBase64 = string.Empty;
		}
	}
}
